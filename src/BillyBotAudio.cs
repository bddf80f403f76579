using UnityEngine;

/// <summary>
/// Plays the beans clip every audioTimer seconds, 15 by default.
/// </summary>
public class BillyBotAudio : MonoBehaviour
{
    public AudioClip beans;
    public float volume = 0.03f;
    public float audioTimer = 15f;
    private float timer;
    public AudioSource soundEffects;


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
            soundEffects.Play();

        timer += Time.deltaTime;
        // The timer resets to zero rather than subtracting audioTimer, so time left over from the
        // frame is dropped.
        if(timer > audioTimer)
        {
            soundEffects.PlayOneShot(beans, volume);
            timer = 0f;
        }
    }
}
