/*
 * Pressing C costs the player shooting_damage health and spawns a copy of the shot prefab at
 * shootFrom's position and rotation.
 */
using UnityEngine;

public class Shooting : MonoBehaviour
{
    public Animator animator;
    public Transform shootFrom;
    public GameObject shot;
    float counter;
    public int shooting_damage;

    // Update is called once per frame
    void Update()
    {
        // GetKeyDown fires once per press, so holding C does not fire repeatedly.
        if (Input.GetKeyDown(KeyCode.C))
        {

            Shoot();


        }

    }

    private void FixedUpdate()
    {

    }

    void Shoot()
    {
        gameObject.GetComponent<PlayerHealth>().take_damage(shooting_damage);
        Instantiate(shot, shootFrom.position, shootFrom.rotation);
    }
}
