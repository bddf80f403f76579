using UnityEngine;

public class DialogueTrigger : MonoBehaviour
{
    public Dialogue dialogue;

    // Update is called once per frame
    void Update()
    {
        // Every Space press restarts the dialogue from its first sentence.
        if (Input.GetKeyDown(KeyCode.Space))
        {
            FindObjectOfType<DialogueManager>().StartDialogue(dialogue);
        }
    }
}
