/*
 * Seven seconds after the scene starts it plays one dialogue and then deactivates loop. Each time
 * a Player-tagged collider enters this trigger, a second dialogue starts.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Hallway1 : MonoBehaviour
{
    [SerializeField] GameObject loop;

    [SerializeField] Speech dialogue;
    [SerializeField] Speech dialogue2;

    void Start()
    {
        StartCoroutine(StartScene());
    }

    void Update()
    {

    }

    IEnumerator StartScene()
    {
        yield return new WaitForSeconds(7);
        yield return DialogueManager.Instance.StartDialogue(dialogue);
        // loop is turned off only after the dialogue coroutine has finished.
        loop.SetActive(false);
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (!collision.CompareTag("Player"))
            return;

        // Runs on every entry of a Player-tagged collider.
        StartCoroutine(DialogueManager.Instance.StartDialogue(dialogue2));
    }
}
