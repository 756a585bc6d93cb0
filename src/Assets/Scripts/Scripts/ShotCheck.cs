using UnityEngine;

public class ShotCheck : MonoBehaviour
{
    public bool buttonActivated;
    // Start is called before the first frame update
    void Start()
    {

    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.GetComponent<Shot>())
        {
            buttonActivated = true;
        }
        if (collision.GetComponent<movement>())
        {
            buttonActivated = true;
        }
    }

    // Update is called once per frame
    void Update()
    {

        if (buttonActivated == true)
        {
            this.gameObject.transform.Translate(0, -0.01f, 0);
        }
    }
}
