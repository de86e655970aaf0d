/*
 * Each frame shows either the out-of-power message or the current Power percentage; the
 * out-of-power state always takes priority over PowerNow.
 */
using UnityEngine;
using TMPro;

public class PowerShow : MonoBehaviour
{
    TextMeshProUGUI textMeshPro;
    void Start() 
    {
        textMeshPro = GetComponent<TextMeshProUGUI>();    
    }

    void Update() 
    {
        if(Power.outOfPower)
        {
            textMeshPro.text = "You have run out of power.";
        }
        else
        {
            textMeshPro.text = Power.PowerNow.ToString() + "%";
        }
    }
}
