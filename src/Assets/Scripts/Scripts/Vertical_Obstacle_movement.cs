/*
 * Moves the object up and down between top_limit and bottom_limit at speed units per frame,
 * carrying the player down with it while something touches it.
 */
using UnityEngine;

public class Vertical_Obstacle_movement : MonoBehaviour
{
    public bool going_down = true;
    public float speed = 0.03f;
    public float top_limit = 1f;
    public float bottom_limit = -4.6f;
    private bool player_on;
    public GameObject player;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if(this.gameObject.transform.position.y <= top_limit && going_down == false)
        {
            this.gameObject.transform.Translate(0, speed, 0);
            // The direction flips only after the object passes the limit: at y 0.98 going up, one
            // step of 0.03 reaches 1.01 and turns it around.
            if(this.gameObject.transform.position.y > top_limit)
            {
                going_down = true;
            }
        }
        else if(this.gameObject.transform.position.y >= bottom_limit && going_down == true)
        {
            this.gameObject.transform.Translate(0, -speed, 0);
            if(player_on == true)
            {
                // Only the downward leg moves the player along with the platform.
                player.gameObject.transform.Translate(0, -speed, 0);
            }
            if(this.gameObject.transform.position.y < bottom_limit)
            {
                going_down = false;
            }
        }
    }
    private void OnCollisionEnter2D(Collision2D collision)
    {
        // Any collision sets the flag, not only the player's.
        player_on = true;
    }
    private void OnCollisionExit2D(Collision2D collision)
    {
        player_on = false;
    }
}
