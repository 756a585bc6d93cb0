using UnityEngine;
using UnityEngine.Video;

public class yes : MonoBehaviour
{
    public GameObject video;
    public GameObject canvas;
    // Start is called before the first frame update
    void Start()
    {
        
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        video.GetComponent<VideoPlayer>().Play();
        canvas.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
