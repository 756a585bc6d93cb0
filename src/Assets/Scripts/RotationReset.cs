/*
 * Each physics step, compares the player's health with the last lower value seen, and on any drop
 * clears this body's spin and rotates it back to zero.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class RotationReset : MonoBehaviour
{
    public GameObject player;

    Rigidbody2D rb;

    [SerializeField]
    private int currentHealth;
    [SerializeField]
    private int oldHealth;

    // Start is called before the first frame update
    void Start()
    {

        rb = gameObject.GetComponent<Rigidbody2D>();

        currentHealth = player.GetComponent<PlayerHealth>().health;
        oldHealth = player.GetComponent<PlayerHealth>().health;

    }

    private void FixedUpdate()
    {
        currentHealth = player.GetComponent<PlayerHealth>().health;

        if (currentHealth < oldHealth)
        {
            // oldHealth only follows decreases, so one drop triggers exactly one reset.
            oldHealth = currentHealth;
            rb.angularVelocity = 0f;
            rb.MoveRotation(0f);
        }
    }
}
