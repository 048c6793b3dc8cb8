/*
 * Keeps a shared cursor icon stack. While the cursor overlaps an object, that object's icon is
 * pushed onto the static cursorIcons list, and the cursor shows cursorIcons[index], the newest
 * entry. Slot 0 holds the default icon that DefaultSprite adds. IsEnabled is a counter, and while
 * it is nonzero it keeps an object's icon off the stack.
 */
using System.Collections.Generic;
using UnityEngine;

public class CursorSprite : MonoBehaviour
{

    /// <summary>
    /// Every instance registers here in Start, so IconHide and CodeGameManager can change all
    /// IsEnabled counters at once.
    /// </summary>
    public static List<CursorSprite> masks = new List<CursorSprite>();


    public Sprite icon;

    public static List<Sprite> cursorIcons = new List<Sprite>();

    public int IsEnabled;
    public static int index;

    public bool entered;

    // Start is called before the first frame update
    void Start()
    {
    
        masks.Add( this );

    }

    // Update is called once per frame
    void Update()
    {
        
    }


    
    public void OnTriggerEnter2D(Collider2D collision)
    {
      if (collision.CompareTag("Cursor") && IsEnabled == 0)
      {

          entered = true;

          cursorIcons.Add(icon);
          index++;

          collision.GetComponent<SpriteRenderer>().sprite = cursorIcons[index];
          
      }


        
    }

    public  void  OnTriggerExit2D(Collider2D collision)
    {

        if (IsEnabled != 0 && entered == true && collision.CompareTag("Cursor") == true)
        {
            entered = false;

            // Example: with the stack [default, A, B] and index 2, leaving A gives [default, B]
            // and index 1, so B still shows.
            cursorIcons.Remove(icon);
            index--;

            collision.GetComponent<SpriteRenderer>().sprite = cursorIcons[index];
        }
        else if (collision.CompareTag("Cursor") && IsEnabled == 0 && entered == true)
        {

            entered = false;

            cursorIcons.Remove(icon);
            index--;

            collision.GetComponent<SpriteRenderer>().sprite = cursorIcons[index];
        }
    }
    
    /// <summary>
    /// Re-checks each physics step, so an icon is pushed or popped when IsEnabled changes while the
    /// cursor stays inside.
    /// </summary>
    public void OnTriggerStay2D(Collider2D collision)
    {
        if (collision.CompareTag("Cursor"))
        {
            if (entered == false && IsEnabled == 0)
            {
                OnTriggerEnter2D(collision);
            }
            else if (entered == true && IsEnabled != 0)
            {
                OnTriggerExit2D( collision);
            }
        }
    }
}
