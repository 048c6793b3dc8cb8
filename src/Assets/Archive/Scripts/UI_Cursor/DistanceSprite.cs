/*
 * Cursor icon object whose pushed icon depends on the player's distance: within SwapDistance it
 * pushes icon, and beyond it FarIcon. It records the stack slot it filled in iconIndex and removes
 * that slot by position on exit. While the cursor stays, it replaces the slot in place when the
 * player crosses SwapDistance, so the stack length and index stay unchanged.
 */
using UnityEngine;

public class DistanceSprite : CursorSprite
{

    [SerializeField]
    private Sprite FarIcon;

    [SerializeField]
    private Transform Player;

    [SerializeField]
    private float SwapDistance;

    /// <summary>
    /// Position of this object's entry in the shared cursorIcons list, recorded when the entry was
    /// pushed.
    /// </summary>
    private int iconIndex;
    /// <summary>
    /// True while the pushed entry is the near icon, so the swap happens only once per crossing.
    /// </summary>
    private bool close;


    // Start is called before the first frame update
    void Start()
    {
    
                masks.Add( this );

    }

    // Update is called once per frame
    void Update()
    {
        
    }


    public new void OnTriggerEnter2D(Collider2D other)
    {
        if (other.CompareTag("Cursor") && IsEnabled == 0)
        {
            entered = true;

            float distance = Vector3.Distance(Player.position, this.transform.position);

            if (distance < SwapDistance)
            {
                cursorIcons.Add(icon);
                this.close = true;
            }
            else if (distance > SwapDistance)
            {
                cursorIcons.Add(FarIcon);
                close = false;
            }

    index++;
            iconIndex = index;
    other.GetComponent<SpriteRenderer>().sprite = cursorIcons[index];
        }


        
    }

    public new void  OnTriggerExit2D(Collider2D other)
    {


        if (IsEnabled != 0 && entered == true && other.CompareTag("Cursor") == true)
        {
            entered = false;

            cursorIcons.RemoveAt( iconIndex );
            index--;

            other.GetComponent<SpriteRenderer>().sprite = cursorIcons[index];
        }
        else if (other.CompareTag("Cursor") && IsEnabled == 0 && entered == true)
        {

            entered = false;

            cursorIcons.RemoveAt(iconIndex);
            index--;

            other.GetComponent<SpriteRenderer>().sprite = cursorIcons[index];
        }
       
    }
    
    public new void OnTriggerStay2D(Collider2D other)
    {
        // Unlike the base class, these re-checks run for any collider; the enter and exit methods
        // themselves still check the Cursor tag.
        if (entered == false && IsEnabled == 0)
        {
        OnTriggerEnter2D( other );
        }
        else if (entered == true && IsEnabled != 0)
        {
        OnTriggerExit2D( other );
        }
        
        if (other.CompareTag("Cursor") && IsEnabled == 0 && entered == true)
        {
            float distance = Vector3.Distance(Player.position, this.transform.position);
            // Swapping only when close disagrees with the distance avoids rewriting the slot every
            // step; at exactly SwapDistance nothing changes.
            if (distance < SwapDistance && close == false)
            {
                cursorIcons.RemoveAt(iconIndex);
                cursorIcons.Insert(iconIndex, icon);

                other.GetComponent<SpriteRenderer>().sprite = icon;
                close = !close;
            }
            else if (distance > SwapDistance && close == true)
            {
                cursorIcons.RemoveAt(iconIndex);
                cursorIcons.Insert(iconIndex, FarIcon);

                other.GetComponent<SpriteRenderer>().sprite = FarIcon;
                close = !close;
            }
        }
    }
}
