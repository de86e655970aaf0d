using System.Collections.Generic;
using UnityEngine;

public class UsageShow : MonoBehaviour
{
    public List<GameObject> usageShower;

    // Update is called once per frame
    void Update()
    {
        // Usage 0 to 3 lights that many of the first three indicators in order; any other value
        // leaves them as they were. The list needs at least three entries.
        switch (Power.usage)
        {
            case 0:
                usageShower[0].SetActive(false);
                usageShower[1].SetActive(false);
                usageShower[2].SetActive(false);
                break;
            case 1:
                usageShower[0].SetActive(true);
                usageShower[1].SetActive(false);
                usageShower[2].SetActive(false);
                break;
            case 2:
                usageShower[0].SetActive(true);
                usageShower[1].SetActive(true);
                usageShower[2].SetActive(false);
                break;
            case 3:
                usageShower[0].SetActive(true);
                usageShower[1].SetActive(true);
                usageShower[2].SetActive(true);
                break;
        }
    }
}
