/*
 * Moves this object to the mouse position in world space, snapped to a 0.125-unit grid and
 * optionally offset by the player's position, and hides the system cursor.
 */
using UnityEngine;

public class CursorMove : MonoBehaviour
{
    [SerializeField]
    private Transform Player;
    [SerializeField]
    private Camera mousecam;
    [SerializeField]
    private bool FollowPlayer;
    // Start is called before the first frame update
    void Start()
    {
        Cursor.visible = false;
    }

    // Update is called once per frame
    void Update()
    {
        Vector3 mousePosition = mousecam.ScreenToWorldPoint(Input.mousePosition);

        mousePosition.z = 0;

        // Snapping example: x = 1.3 gives 1.3 / 0.125 = 10.4, which rounds to 10, so the result is
        // 1.25.
        mousePosition.x = Mathf.Round(mousePosition.x / 0.125f) * 0.125f;
        mousePosition.y = Mathf.Round(mousePosition.y / 0.125f) * 0.125f;


        if (FollowPlayer == true)
        {
            transform.position = mousePosition + Player.position;
        }
        else
        {
            transform.position = mousePosition;
        }
        

    }
}
