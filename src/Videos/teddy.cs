using UnityEngine;
using UnityEngine.Video;
using UnityEngine.SceneManagement;

public class teddy : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if(this.gameObject.GetComponent<VideoPlayer>().time >= 7)
        {
            SceneManager.LoadScene("Menu");
        }
    }
}
