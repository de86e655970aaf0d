/*
 * Counts frame time from Start and activates the main-menu object once five seconds have passed.
 */
using UnityEngine;

public class VictoryMainMenuShow : MonoBehaviour
{
    private float timer;
    public GameObject mainMenu;
    void Start()
    {
        timer = 0f;
    }
    void Update()
    {
        timer += Time.deltaTime;
        if(timer >= 5f)
        {
            mainMenu.SetActive(true);
        }
    }
}
