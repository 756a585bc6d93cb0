/*
 * Shrinks and shifts a UI bar by the number of finished sprints, measured by how far runSpeed has
 * fallen from its value at start.
 */
using UnityEngine;

public class Spring_power : MonoBehaviour
{
    private float OneBarSizeDecrease = 100f;
    private float OneBarPosDecrease = 25f;
    private float OriginalSize;
    private float CurrentSize;
    public Vector3 Original;
    public Vector3 CurrentPos;
    public float number_used;
    public GameObject Player;
    public float current_speed;
    public float starting_speed;
    public float speed_decrease;

    // Start is called before the first frame update
    void Start()
    {
        Original = this.gameObject.transform.position;
        OriginalSize = 1000;
        CurrentPos = Original;

        starting_speed = Player.GetComponent<movement>().runSpeed;
    }
    
    // Update is called once per frame
    void Update()
    {
        current_speed = Player.GetComponent<movement>().runSpeed;

        // Each sprint adds runSpeedIncrease and later removes runSpeedDecrease, so this value is
        // the net speed that one sprint costs.
        speed_decrease = Player.GetComponent<movement>().runSpeedDecrease - Player.GetComponent<movement>().runSpeedIncrease;
        if (Player.GetComponent<movement>().runSpeed < 30f)
        {
            // For example, a start of 28 with a net cost of 4 and a current speed of 20 gives 2,
            // so the bar is 800 tall and moved left 50; at 30 or above, as during a boost, the bar
            // is left unchanged.
            number_used = (starting_speed - current_speed) / speed_decrease;
            CurrentPos.x = Original.x - number_used * OneBarPosDecrease;
            CurrentSize = OriginalSize - number_used * OneBarSizeDecrease;
            this.gameObject.GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, CurrentSize);
            this.gameObject.GetComponent<RectTransform>().transform.position = CurrentPos;
        }

    }
}
