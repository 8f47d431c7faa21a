using UnityEngine;

public class StartUp : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // GetInt returns 0 for a missing key, so a first launch sets the flag to 1.
        if (PlayerPrefs.GetInt("firstTime") != 1)
        {
            PlayerPrefs.SetInt("firstTime", 1);
        }
    }
}
