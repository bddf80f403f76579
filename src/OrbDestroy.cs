using UnityEngine;
using UnityEngine.SceneManagement;

public class OrbDestroy : MonoBehaviour
{
    void OnTriggerStay2D(Collider2D collision)
    {
        // Removes the orb when E is pressed while any collider stays in its trigger.
        if (Input.GetKeyDown(KeyCode.E))
        {
            Destroy(gameObject);
        }
    }
}
