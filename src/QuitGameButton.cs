/*
 * Quits the built application; in the Unity editor this call does nothing.
 */
using UnityEngine;

public class QuitGameButton : MonoBehaviour
{
    public void OnQuitGameButtonDown()
    {
        Application.Quit();
    }
}
