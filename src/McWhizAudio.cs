/*
 * Keeps the AudioSource's own clip playing by restarting it whenever it stops, and every
 * audioTimer seconds layers a random clip from yourAudio on top at volume.
 */
using UnityEngine;

public class McWhizAudio : MonoBehaviour
{
    public AudioClip[] yourAudio;
    public float volume = 0.5f;
    public float audioTimer = 5f;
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
        if(timer > audioTimer)
        {
            soundEffects.PlayOneShot(RandomClip(), volume);
            timer = 0f;
        }
    }
    AudioClip RandomClip()
    {
        // Integer Random.Range excludes the maximum, giving indexes 0 to Length − 1.
        return yourAudio[Random.Range(0, yourAudio.Length)];
    }
}
