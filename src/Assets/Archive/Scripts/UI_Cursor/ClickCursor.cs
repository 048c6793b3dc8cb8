/*
 * Turns mouse presses into clicks on the CursorEvent objects that the cursor's trigger currently
 * overlaps. Trigger enter and exit maintain the Event list. MouseClick is subscribed to
 * InputManager.Mousepressed while the cursor is enabled, and for each object it picks near or far
 * handling by the player's distance.
 */
using System.Collections.Generic;
using UnityEngine;

public class ClickCursor : MonoBehaviour
{
    private List<CursorEvent> Event = new();

    [SerializeField]
    private Transform Player;

    private void OnEnable()
    {
       InputManager.Mousepressed += MouseClick;
    }
    private void OnDisable()
    {
        InputManager.Mousepressed -= MouseClick;
    }

    public void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.TryGetComponent<CursorEvent>(out CursorEvent e)){
            Event.Add(e); 
        }
    }

    public void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.TryGetComponent<CursorEvent>(out CursorEvent e))
        {
            Event.Remove( e ); 
        }
    }

    public void MouseClick()
    {
        if (Event == null || PauseGame.GamePaused)
        {
            return;
        }

        
        // If an object reached in the list carries a CursorSprite whose IsEnabled is nonzero, the
        // rest of the click is dropped, including any objects later in the list.
        foreach (CursorEvent e in Event)
        {
            if (e.gameObject.TryGetComponent<CursorSprite>(out CursorSprite con))
            {
                if(con.IsEnabled != 0)
                {
                    return;
                }
            }

            float distanceTo = Vector3.Distance(Player.position, e.transform.position);
            // A distance exactly equal to InteractDistance triggers neither handler.
            if (distanceTo < e.InteractDistance)
            {
                e.CursorClick(this.gameObject);
            }
            else if (distanceTo > e.InteractDistance)
            {
                e.SecondaryCursorClick(this.gameObject);
            }

        }

    }
}
