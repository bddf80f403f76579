/// <summary>
/// A speaker's name and the sentences that DialogueManager shows one at a time.
/// </summary>
[System.Serializable]
public class Dialogue
{
    public string name;
    public string[] sentences;
}
