/*
 * Serializable data for one conversation: an ordered array of lines, each with a speaker, its
 * text, an event that runs as the line starts, and optional choices. Each choice either points to
 * another Speech or runs an action, and LastAction runs when DialogueManager ends the
 * conversation.
 */
using UnityEngine;
using UnityEngine.Events;

public class Speech : MonoBehaviour
{


    [System.Serializable]
    public enum names
    {
        TALOS,
        Campbell,
        nothing
    }

    [System.Serializable]
    [HideInInspector]
    public struct Dialogue
    {
        public names name;

        [TextArea(4, 10)]
        public string maintext;

        [Header("Action (always performed)")]
        [SerializeField]
        public UnityEvent Method;

        [Header("Choices")]
        public choice[] choices;
    }

    [System.Serializable]
    public struct choice
    {
        [Header("Text")]
        public string option;

        [Header("Dialogue pointer")]
        public Speech speechpointer;

        [Header("Function")]
        [SerializeField]
        public UnityEvent action;
    }

    public Dialogue[] conversation;

    [Header("Only played on last line")]
    [SerializeField]
    public UnityEvent LastAction;
}
