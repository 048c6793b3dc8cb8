/*
 * Base for clickable objects: ClickCursor calls CursorClick within InteractDistance of the player
 * and SecondaryCursorClick beyond it.
 */
using UnityEngine;
using UnityEngine.Events;

public class CursorEvent : MonoBehaviour
{
    public float InteractDistance = 30;

     public virtual void CursorClick(GameObject Cursor)
    {

    }

    public virtual void SecondaryCursorClick(GameObject Cursor)
    {
        
    }
}
