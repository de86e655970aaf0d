/*
 * Waits 5.5 seconds after start, then activates time2 and destroys its own GameObject, which ends
 * this timer.
 */
using UnityEngine;
using UnityEngine.UI;


public class WinTime2 : MonoBehaviour
{
    private float timer;
    public GameObject time2;

    void Start()
    {
        timer = 0f;
    }

    // Update is called once per frame
    void Update()
    {
        timer += Time.deltaTime;
        if (timer > 5.5f)
        {
            time2.SetActive(true);

            Destroy(this.gameObject);
        }
    }
}
