/*
 * Shows a "Night N" and "12:00AM" title card using MainData.night_n, then loads SampleScene after
 * three seconds of frame time.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using TMPro;

public class GameSceneLoad : MonoBehaviour
{
    private float timer;
    private TextMeshProUGUI tmp;
    // Start is called before the first frame update
    void Start()
    {
        timer = 0f;
        // Takes the first TextMeshProUGUI found on this object or any of its children.
        tmp = this.gameObject.GetComponentInChildren<TextMeshProUGUI>();
        tmp.text = "Night " + MainData.night_n.ToString() + "\n12:00AM"; 
    }

    void Update()
    {
        timer += Time.deltaTime;
        // The timer is never reset here; the scene change ends this object.
        if(timer >= 3f)
        {
            SceneManager.LoadScene("SampleScene");
        }
    }
}
