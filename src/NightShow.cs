/*
 * Sets the label once at start to "Night N" using MainData.night_n.
 */
using UnityEngine;
using TMPro;

public class NightShow : MonoBehaviour
{
    TextMeshProUGUI tmp;
    void Start()
    {
        tmp = GetComponent<TextMeshProUGUI>();
        tmp.text = "Night " + MainData.night_n.ToString();
    }
}
