using UnityEngine;
using UnityEngine.SceneManagement;

public class Reset : MonoBehaviour
{
   

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
  
    void Update()
    {

        if (SceneManager.GetActiveScene().name == "Level two" && Input.GetKey(KeyCode.R))
        {
            SceneManager.LoadScene("Level two");
        }
        if (SceneManager.GetActiveScene().name == "SampleScene" && Input.GetKey(KeyCode.R))
        {
            SceneManager.LoadScene("SampleScene");
        }
    }
}
