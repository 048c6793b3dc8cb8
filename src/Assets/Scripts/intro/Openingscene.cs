/*
 * Opening cutscene that halts the player, plays its sound after 2 s and starts the In animator 4.5
 * s later. 1.5 s after that it releases the player and plays a dialogue. When no dialogue remains
 * open, the door becomes clickable.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Openingscene : MonoBehaviour
{
    [SerializeField] Animator In;

    AudioSource source;

    [SerializeField] private Speech dialogue;

    [SerializeField] Door door;

    void Start()
    {
        source = GetComponent<AudioSource>();
        StartCoroutine(StartScene());
    }

    void Update()
    {
        
    }

    IEnumerator StartScene()
    {
        PlayerMovement.HaltPlayer++;

        yield return new WaitForSeconds(2);
        source.Play();

        yield return new WaitForSeconds(4.5f);
        In.enabled = true;

        yield return new WaitForSeconds(1.5f);
        // The player is released before the dialogue begins, so the halt counter returns to its
        // earlier value.
        PlayerMovement.HaltPlayer--;
        yield return DialogueManager.Instance.StartDialogue(dialogue);

        // Also waits for the shared flag to clear after the dialogue coroutine has returned.
        yield return new WaitUntil(() => DialogueManager.IsInDialogue == false);
        door.Canclick = true;
    }
}
