using UnityEngine;

public class Button_go_down : MonoBehaviour
{
    public ShotCheck shotcheck;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (shotcheck.buttonActivated == true)
        {
            this.gameObject.transform.Translate(0, -0.03f, 0);
        }
    }
}
