/*
 * Scripts the first room as one coroutine. 1.5 s after start it plays the opening dialogue and
 * waits for a code game to start. Two seconds later it plays the code dialogue, waits for the game
 * to finish, and 1.5 s after that plays the finish dialogue and makes the door clickable.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Room1 : MonoBehaviour
{
    [SerializeField] private Door door;

    [SerializeField] private Speech Startdialogue;
    [SerializeField] private Speech codedialogue;
    [SerializeField] private Speech finishialogue;

    void Start()
    {
        StartCoroutine(SceneStart());
    }

    void Update()
    {

    }

    IEnumerator SceneStart()
    {

        yield return new WaitForSeconds(1.5f);

        yield return DialogueManager.Instance.StartDialogue(Startdialogue);

        // GameStarted is set by StartCodeGame after its transition.
        yield return new WaitUntil(() => StartCodeGame.GameStarted);

        yield return new WaitForSeconds(2);

        yield return DialogueManager.Instance.StartDialogue(codedialogue);

        // StartCodeGame.StartGame sets FinishedGame to false on start, so this waits for the game
        // begun in this room.
        yield return new WaitUntil(() => CodeGameManager.FinishedGame);

        yield return new WaitForSeconds(1.5f);

        yield return DialogueManager.Instance.StartDialogue(finishialogue);

        door.Canclick = true;
    }
}
