/*
 * Redraws the GameTime hour followed by "AM" every frame, so the label tracks the clock.
 */
using UnityEngine;
using TMPro;

public class GameTimeShow : MonoBehaviour
{
    TextMeshProUGUI textMeshPro;
    private void Start() 
    {
        textMeshPro = GetComponent<TextMeshProUGUI>();
    }

    private void Update() 
    {
        textMeshPro.text = GameTime.Hour.ToString() + " AM";
    }
}
