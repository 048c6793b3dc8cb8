using UnityEngine;

public class FollowPlayer : MonoBehaviour
{
    [SerializeField]
    private Transform Player;
    
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
        // Z is fixed at -10, whatever the player's z is.
        Vector3 EyePosition = new Vector3(Player.position.x, Player.position.y, -10);

        // Snaps to the same 0.125 grid as the cursor, so 2.06 becomes 2.0.
        EyePosition.x = Mathf.Round(EyePosition.x / 0.125f) * 0.125f;
        EyePosition.y = Mathf.Round(EyePosition.y / 0.125f) * 0.125f;


        transform.position = EyePosition;
    }
}
