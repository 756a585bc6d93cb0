using UnityEngine;
using UnityEngine.Video;

public class VideoPLayerScript : MonoBehaviour
{
    public GameObject skip_button;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (this.gameObject.GetComponent<VideoPlayer>().time > 2)
        {
            skip_button.SetActive(true);
        }
    }
}
