using UnityEngine;

/// <summary>
/// Plays the robot's sounds. It reads the hurt flag from the linked DroppingItems_IFrames every
/// frame.
/// </summary>
public class ARERAudio : MonoBehaviour
{
    public AudioClip robonoises;
    public AudioClip ouch;
    public AudioSource soundEffects;
    public float volume = 0.05f;
    public DroppingItems_IFrames isHurt;
    private bool wasHurt;



    // Start is called before the first frame update
    void Start()
    {
        soundEffects = GetComponent<AudioSource>();
    }

    void Awake()
    {
        soundEffects = GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {
        if (!soundEffects.isPlaying)
            soundEffects.PlayOneShot(robonoises, volume);
        // isHurt must be assigned in the Inspector, because this line dereferences it every frame.
        // The ouch plays once, on the frame the hurt begins.
        if(isHurt.isHurt == true && !wasHurt)
        {
            soundEffects.PlayOneShot(ouch, 0.3f);
        }
        wasHurt = isHurt.isHurt;
    }
}
