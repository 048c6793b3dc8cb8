/*
 * Trigger that acts when the Player enters: it shifts the player sideways by move and sets z to 0.
 * It then shows or hides each of two box groups independently with a 50% chance, and activates
 * back if one is set.
 */
using UnityEngine;

public class Hallwaymove : MonoBehaviour
{
    [SerializeField]
    private Transform Player;

    [SerializeField]
    private GameObject boxes1;

    [SerializeField]
    private GameObject boxes;

    [SerializeField]
    private float move;


    [SerializeField]
    private GameObject back;
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }


    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (!collision.CompareTag("Player"))
        {
            return;
        }
        
        Player.position = new Vector3(Player.position.x + move, Player.position.y, 0);

        float rand1 = Random.Range(0.0f, 1.0f);

        float rand2 = Random.Range(0.0f, 1.0f);

        // Random.Range on floats can return 1.0, so each group shows when the roll lands in [0.5,
        // 1].
        boxes.SetActive(rand1 >= 0.5);

        boxes1.SetActive(rand2 >= 0.5);

        if (back != null)
        {

        back.SetActive(true);
        }
    }
}
