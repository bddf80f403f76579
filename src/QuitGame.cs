/*
 * Quit closes a built player; in the editor Application.Quit is ignored and only the log line
 * appears.
 */
using UnityEngine;

public class QuitGame : MonoBehaviour
{
    public void Quit()
    {
        Application.Quit();
        Debug.Log("The game has quit.");
    }
}
