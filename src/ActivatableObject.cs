using UnityEngine;

/// <summary>
/// Barrier that Battery or Engine drives through the public activated flag.
/// </summary>
public class ActivatableObject : MonoBehaviour
{
    private BoxCollider2D myCollider;
    private SpriteRenderer sr;
    [SerializeField] Sprite activatedSprite;
    [SerializeField] Sprite deactivatedSprite;
    public bool activated = false;

    // Start is called before the first frame update
    void Start()
    {
        myCollider = GetComponent<BoxCollider2D>();
        sr = GetComponent<SpriteRenderer>();
    }

    // Update is called once per frame
    void Update()
    {
        // Activated means open: the collider is off so the player can pass. It is reapplied every
        // frame, so the last writer of activated wins.
        if (activated)
        {
            myCollider.enabled = false;
            sr.sprite = activatedSprite;
        }
        else 
        {
            myCollider.enabled = true;
            sr.sprite = deactivatedSprite;
        }
    }
}
