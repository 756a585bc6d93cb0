using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Video;

/// <summary>
/// Exposes public methods that each act on one configured object: loading the scene named in
/// Scene_Name, or starting one of three VideoPlayer components.
/// </summary>
public class Switch_Scene : MonoBehaviour
{
    public string Scene_Name;
    public GameObject video;
    public GameObject videotwo;
    public GameObject videothree;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    public void SwitchScene()
    {
        SceneManager.LoadScene(Scene_Name);
    }
    public void PlayVideoOne()
    {
        video.GetComponent<VideoPlayer>().Play();
    }
    public void PlayVideoTwo()
    {
        videotwo.GetComponent<VideoPlayer>().Play();
    }
    public void PlayVideoThre()
    {
        videothree.GetComponent<VideoPlayer>().Play();
    }
    /// <summary>
    /// Stops only the first video; no scene is loaded here.
    /// </summary>
    public void StopVideoAndStart()
    {
        video.GetComponent<VideoPlayer>().Stop();

    }
}
