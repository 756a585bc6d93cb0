/*
 * Shrinks and shifts a UI bar by the number of jumps spent, measured by how far the player's
 * gravity scale has risen since start.
 */
using UnityEngine;

public class Jump_Power : MonoBehaviour
{
    private float OneBarSizeDecrease = 100f;
    private float OneBarPosDecrease = 25f;
    private float OriginalSize;
    private float CurrentSize;
    private Vector3 Original;
    private Vector3 CurrentPos;
    public float number_used;
    public GameObject Player;
    private float starting_gravity;
    // Start is called before the first frame update

    void Start()
    {
        starting_gravity = Player.GetComponent<Rigidbody2D>().gravityScale;
        Original = this.gameObject.transform.position;
        OriginalSize = 1000;
        CurrentPos = Original;
    }

    // Update is called once per frame
    void Update()
    {
        // movement adds gravityIncreased to the gravity scale on each jump press, so this ratio
        // counts presses; with a start of 1, a step of 0.5 and a current 2 it gives 2, so the bar
        // is 800 tall and moved left 50.
        number_used = (Player.GetComponent<Rigidbody2D>().gravityScale - starting_gravity) / Player.GetComponent<movement>().gravityIncreased;
        CurrentPos.x = Original.x - number_used * OneBarPosDecrease;
        CurrentSize = OriginalSize - number_used * OneBarSizeDecrease;
        this.gameObject.GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, CurrentSize);
        this.gameObject.transform.position = CurrentPos;
    }
}
