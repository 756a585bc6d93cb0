/*
 * Holds the player's health and a state flag that Respawner reads; health of zero or less shows
 * DeathScreen and freezes time.
 */
using UnityEngine;
using UnityEngine.UI;


public class PlayerHealth : MonoBehaviour
{
    
    public enum State
    {
        Alive,
        Damaged,
    }
    public int health;
    public GameObject player;

    public State state;
    public GameObject DeathScreen;
        
    
   
    // Start is called before the first frame update
    void Start()
    {
        state = State.Alive;
        // Restores time, since death sets timeScale to 0.
        Time.timeScale = 1;
    }
    
    // Update is called once per frame
    void Update()
    {
        if (health <= 0)
        {
            DeathScreen.SetActive(true);
            Time.timeScale = 0;
        }
    }

    public void take_damage(int damage)
    {
        health -= damage;
        // Only positive damage marks Damaged, which triggers a respawn.
        if (damage > 0)
        {
            state = State.Damaged;
        }
    }
    
    public void Respawn(Transform spawn_position)
    {
        // Clears Damaged so Respawner stops respawning every frame.
        state = State.Alive;

        player.transform.position = spawn_position.transform.position;
    }
}
