using UnityEngine;

public class ShootWall1 : MonoBehaviour
{
    public ShotCheck check;
    bool stopMoving = false;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if(check.buttonActivated == true && stopMoving == false)
        {
            if(check.buttonActivated == true)
            {
                this.gameObject.transform.Translate(0.01f, 0, 0);
                if(this.gameObject.transform.position.y > 0.5f)
                {
                    stopMoving = true;
                } 

            }
        }
        
    }
}
