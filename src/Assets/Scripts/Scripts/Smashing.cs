/*
 * Destroys any Smashable-tagged object this body collides with while the referenced movement is
 * sprinting.
 */
using UnityEngine;

public class Smashing : MonoBehaviour
{
    public movement isSprinting;
    void OnCollisionEnter2D(Collision2D other)
    {
        if(other.gameObject.tag == "Smashable" && isSprinting.sprint == true)
        {
            Destroy(other.gameObject);
        }
    }
}
