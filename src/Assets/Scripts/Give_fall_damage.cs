/*
 * Deals a fixed amount of damage to whatever enters its trigger, and holds a helper that stops
 * three platform bodies spinning and turns each one back toward level.
 */
using UnityEngine;

public class Give_fall_damage : MonoBehaviour
{

    public int damage;

    public GameObject flat;
    public GameObject shortFlat;
    public GameObject thirdFlat;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Every collider entering the trigger is treated as the player, and its PlayerHealth takes the
    /// damage amount.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D collision)
    {
        collision.GetComponent<PlayerHealth>().take_damage(damage);
    }
    /// <summary>
    /// For each platform in turn, this zeroes the angular velocity so physics adds no more spin. It
    /// then rotates the platform in 0.5 degree steps until the quaternion's z component is no
    /// longer negative, then until it is no longer positive.
    /// </summary>
    private void flatReturn()
    {
        flat.GetComponent<Rigidbody2D>().angularVelocity = 0;
        while (flat.transform.rotation.z < 0)
        {
            flat.transform.Rotate(0, 0, 0.5f);
        }
        while (flat.transform.rotation.z > 0)
        {
            flat.transform.Rotate(0, 0, -0.5f);
        }
        shortFlat.GetComponent<Rigidbody2D>().angularVelocity = 0;
        while (shortFlat.transform.rotation.z < 0)
        {
            shortFlat.transform.Rotate(0, 0, 0.5f);
        }
        while (shortFlat.transform.rotation.z > 0)
        {
            shortFlat.transform.Rotate(0, 0, -0.5f);
        }
        thirdFlat.GetComponent<Rigidbody2D>().angularVelocity = 0;
        while (thirdFlat.transform.rotation.z < 0)
        {
            thirdFlat.transform.Rotate(0, 0, 0.5f);
        }
        while (thirdFlat.transform.rotation.z > 0)
        {
            thirdFlat.transform.Rotate(0, 0, -0.5f);
        }
    }
}
