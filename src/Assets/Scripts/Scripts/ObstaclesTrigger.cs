/*
 * Shows two objects while a Player-tagged collider is inside this trigger and hides them when it
 * leaves.
 */
using UnityEngine;

public class ObstaclesTrigger : MonoBehaviour
{
    public GameObject first;
    public GameObject second;
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.transform.tag.Equals("Player"))
        {
            first.SetActive(true);
            second.SetActive(true);
        }
    }
    /// <summary>
    /// Any Player-tagged exit hides both objects, even if another Player-tagged collider is still
    /// inside.
    /// </summary>
    private void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.transform.tag.Equals("Player"))
        {
            first.SetActive(false);
            second.SetActive(false);
        }
    }
}
