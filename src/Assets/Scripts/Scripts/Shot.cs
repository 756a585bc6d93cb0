using UnityEngine;

public class Shot : MonoBehaviour
{
    public float speed = 10f;

    // Update is called once per frame
    void Update()
    {
        this.gameObject.transform.Translate(speed * Time.deltaTime, 0, 0);
    }
}
