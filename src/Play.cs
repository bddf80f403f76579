/*
 * Loads the scene at build index 1 whenever PlayGame is called.
 */
using UnityEngine;

public class Play : MonoBehaviour
{
    public void PlayGame()
    {
        UnityEngine.SceneManagement.SceneManager.LoadScene(1);
    }
}
