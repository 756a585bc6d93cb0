using UnityEngine;

public class ShootWall2 : MonoBehaviour
{
    public ShotCheck check;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if(check.buttonActivated == true)
        {
            this.gameObject.transform.Translate(-0.01f, 0, 0);
        }
    }
}
