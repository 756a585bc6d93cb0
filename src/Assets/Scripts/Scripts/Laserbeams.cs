/*
 * Fires a line-renderer beam whose ray damages a PlayerHealth it hits, at most once a second.
 * Static mode casts every frame; otherwise Update starts CastLaser coroutines that flip shootLaser
 * after each interval. An activated ShotCheck disarms the beam.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Laserbeams : MonoBehaviour
{
    public Transform Laser_point;
    public Transform Laser_end;
    public LineRenderer linerender;
    public int damage = 20;
    [Tooltip("Casts laser every X second interval, overriden by STATIC")]
    public float laserCastInterval = 2f;
    RaycastHit2D Hitinfo;
    public float timer;

    public bool shootLaser;
    public bool static_laser = true;

    public ShotCheck shotCheck;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (static_laser == false)
        {
            // A new coroutine starts every frame; each one flips shootLaser after waiting the
            // interval.
            StartCoroutine(CastLaser(laserCastInterval));

        }
        if (static_laser == true)
        {

            linerender.enabled = true;
            Shoot_Laser();


        }
    }

    public IEnumerator CastLaser(float interval)
    {
        if (shootLaser == true)
        {
            linerender.enabled = true;
            Shoot_Laser();
            yield return new WaitForSeconds(interval);
            shootLaser = false;
        }
        else if (shootLaser == false)
        {
            linerender.enabled = false;
            yield return new WaitForSeconds(interval);
            shootLaser = true;

        }
    }
    private void Shoot_Laser()
    {
        // The ray runs from the emitter along its local up with no length limit.
        Hitinfo = Physics2D.Raycast(Laser_point.position, Laser_point.up);

        if (Hitinfo == true)
        {
            PlayerHealth player = Hitinfo.transform.GetComponent<PlayerHealth>();
            if (shotCheck != null)
            {
                if (shotCheck.buttonActivated == true)
                {
                    // Disarmed: no damage, and the line is hidden for this frame.
                    player = null;
                    linerender.enabled = false;

                }
            }
            if (player != null && Time.time >= timer)
            {
                // Example: a hit at Time.time 3.4 sets timer to 4.4, so hits before 4.4 do
                // nothing.
                player.take_damage(damage);
                timer = Time.time + 1f; // the beam hurts at most once a second

                // Endpoints are the two set transforms, not the hit point.
                linerender.SetPosition(0, Laser_point.position);
                linerender.SetPosition(1, Laser_end.position);
            }
            else
            {
                linerender.SetPosition(0, Laser_point.position);
                linerender.SetPosition(1, Laser_end.position);
            }
        }
    }
}
