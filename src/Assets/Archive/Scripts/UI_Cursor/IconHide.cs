using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Hides every registered cursor icon while the cursor is inside this trigger.
/// </summary>
public class IconHide : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void OnTriggerEnter2D(Collider2D collision)
    {
        if (!collision.CompareTag("Cursor"))
        {
            return;
        }

        // Only objects already in masks are affected.
        foreach (CursorSprite mask in CursorSprite.masks)
        {
            // Incremented rather than set, so overlapping hiders nest and each exit undoes one
            // enter.
            mask.IsEnabled++;
        }
    }
    public void OnTriggerExit2D(Collider2D collision)
    {
        if (!collision.CompareTag("Cursor"))
        {
            return;
        }

        foreach (CursorSprite mask in CursorSprite.masks)
        {
            mask.IsEnabled--;
        }
    }
}
