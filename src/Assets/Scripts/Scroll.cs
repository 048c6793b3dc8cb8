/*
 * Maps the slider's value to the vertical anchored position of view at three units per step,
 * leaving x unchanged; a value of 10 puts y at 30.
 */
using UnityEngine;
using UnityEngine.UI;

public class Scroll : MonoBehaviour
{
    [SerializeField] private RectTransform view;
    [SerializeField] private Slider scroll;

    public void OnChanged()
    {

        view.anchoredPosition = new(view.anchoredPosition.x, scroll.value * 3);

    }
}
