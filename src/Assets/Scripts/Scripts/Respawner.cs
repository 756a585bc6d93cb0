/*
 * Teleports the damaged player to a spawn point and applies that point's gravity scale and run
 * speed, plus a fixed offset.
 */
using UnityEngine;
using UnityEngine.UI;

public class Respawner : MonoBehaviour
{
    public GameObject[] spawnPoints;

    [SerializeField]
    float MoveSpeed;
    [SerializeField]
    float GravityScale;

    public float spawnOffsetX;
    public float spawnOffsetY;

    Transform pos;
    // Update is called once per frame
    void Update()
    {
        // Checked each frame; PlayerHealth.Respawn sets Alive, which ends the repeats.
        if (gameObject.GetComponent<PlayerHealth>().state == PlayerHealth.State.Damaged)
        {
            Respawn();
        }
    }

    public void Respawn()
    {
        // Walks the points in order and stops at the first without isLast; each earlier point
        // respawns the player, so the last of that run wins. Example: true, true, false ends at
        // point 1; a false first point moves nothing.
        for (int i = 0; i < spawnPoints.Length; i++)
        {
            if (spawnPoints[i].GetComponent<RespawnPoint>().isLast == true)
            {
                pos = spawnPoints[i].transform;
                this.GravityScale = spawnPoints[i].GetComponent<RespawnPoint>().gravity_scale;
                this.MoveSpeed = spawnPoints[i].GetComponent<RespawnPoint>().move_speed;
            }
            if (!spawnPoints[i].GetComponent<RespawnPoint>().isLast)
            {
                break;
            }
            gameObject.GetComponent<PlayerHealth>().Respawn(pos);
            gameObject.transform.position += new Vector3(spawnOffsetX, spawnOffsetY, 0);
            gameObject.GetComponent<Rigidbody2D>().gravityScale = GravityScale;
            gameObject.GetComponent<movement>().runSpeed = MoveSpeed;
          

        }
        
    }
}
