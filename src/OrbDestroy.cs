using UnityEngine;
using UnityEngine.SceneManagement;

public class OrbDestroy : MonoBehaviour
{
    void OnTriggerStay2D(Collider2D collision)
    {
        // Removes the orb when E is held while any collider stays in its trigger. A key-down would be
        // missed on frames with no physics step.
        if (Input.GetKey(KeyCode.E))
        {
            Destroy(gameObject);
        }
    }
}
