/*
 * Shrinks and shifts a UI bar in proportion to the health the player has lost since the scene
 * started.
 */
using UnityEngine;

public class HealthBar : MonoBehaviour
{
    private float OneDamageSizeDecrease = 10f;
    private float OneDamagePosDecrease = 2.5f;
    private float OriginalSize;
    private float CurrentSize;
    public Vector3 Original;
    public Vector3 CurrentPos;
    public float number_used;
    public GameObject Player;
    private int max_health;
    private int current_health;
    private int health_lost;

    // Start is called before the first frame update
    void Start()
    {
        Original = this.gameObject.transform.position;
        OriginalSize = 1000;
        CurrentPos = Original;
        // Read once, so this value is the full-bar baseline that later health is measured against.
        max_health = Player.GetComponent<PlayerHealth>().health;
    }

    // Update is called once per frame
    void Update()
    {
        current_health = Player.GetComponent<PlayerHealth>().health;

        health_lost = max_health - Player.GetComponent<PlayerHealth>().health;
        // The bar is redrawn only while runSpeed is below 30, so while a sprint boost holds it at
        // 30 or more the bar keeps its last shape.
        if (Player.GetComponent<movement>().runSpeed < 30f)
        {
            // Each lost point shortens the bar by 10 and moves it left by 2.5; for example, health
            // falling from 100 to 80 gives height 800 and moves x by 50.
            CurrentPos.x = Original.x - health_lost * OneDamagePosDecrease;
            CurrentSize = OriginalSize - health_lost * OneDamageSizeDecrease;
            this.gameObject.GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, CurrentSize);
            this.gameObject.GetComponent<RectTransform>().transform.position = CurrentPos;
        }

    }
}
