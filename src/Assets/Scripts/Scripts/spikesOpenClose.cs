/*
 * Moves the object between an open marker and a closed marker on a repeating timer, and damages
 * whatever enters its trigger.
 */
using UnityEngine;

public class spikesOpenClose : MonoBehaviour
{
    public GameObject obstaclesOpenPosition;
    public GameObject obstaclesClosePosition;

    public int damage = 5;
    public float speed = 0.03f;

    public float closefixedtime = 2.5f;
    public float closecurrenttime;
    public GameObject thirdFlat;
    // Start is called before the first frame update
    void Start()
    {
        closecurrenttime = closefixedtime;
        
    }

    // Update is called once per frame
    void FixedUpdate()
    {
        closecurrenttime -= Time.fixedDeltaTime;

        // The timer counts down from 2.5: while it is positive the object moves toward the open
        // marker, and from 0 to -5 it moves toward the closed one, so closing lasts about 5
        // seconds.
        if (closecurrenttime <= 0)
        {
            ClosedSpikes();
            
        }
        if (closecurrenttime < -5f)
        {
            // Past -5 the timer restarts at closefixedtime, and the check below moves the object
            // toward open in that same step.
            closecurrenttime = closefixedtime;
            
        }
        if (closecurrenttime > 0)
        {
            OpenSpikes();
            
        }

    }
    public void ClosedSpikes()
    {
        // MoveTowards caps each step at speed × delta time and stops exactly on the marker.
        transform.position = Vector3.MoveTowards(transform.position, obstaclesClosePosition.transform.position, speed * Time.deltaTime);    
    }
    public void OpenSpikes()
    {
        transform.position = Vector3.MoveTowards(transform.position, obstaclesOpenPosition.transform.position, speed * Time.deltaTime);    
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        collision.GetComponent<PlayerHealth>().take_damage(damage);
    }
}
