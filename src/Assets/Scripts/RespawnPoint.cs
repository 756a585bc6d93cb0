/*
 * Records the player's speed and gravity scale the first time a Player-tagged collider enters the
 * trigger.
 */
using UnityEngine;

public class RespawnPoint : MonoBehaviour
{
    public bool isLast;
    public float gravity_scale;
    public float move_speed;
    public bool set;

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (set == false && collision.tag == "Player")
        {
            if (collision.GetComponent<movement>().sprint == true)
            {
                // During a sprint, runSpeed still holds the boost, so subtracting runSpeedDecrease
                // stores the speed the player has once the sprint ends.
                move_speed = collision.GetComponent<movement>().runSpeed - collision.GetComponent<movement>().runSpeedDecrease;
            }
            else
            {
                move_speed = collision.GetComponent<movement>().runSpeed;
            }
            
            gravity_scale = collision.GetComponent<Rigidbody2D>().gravityScale;
            isLast = true;
            // Latches the point so that later entries don't overwrite the recorded values.
            set = true;
        }
    }

}
