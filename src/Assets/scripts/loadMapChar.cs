/*
 * Reads the saved map and character numbers when the game scene starts, turns every map and
 * character object off, then enables only the matching pair. It publishes charChar, the active
 * character object, and cyanDesign, which generator reads to choose its obstacle and coin set.
 */
using UnityEngine;

public class loadMapChar : MonoBehaviour
{
    [SerializeField]
    private GameObject char1;
    [SerializeField]
    private GameObject char2;
    [SerializeField]
    private GameObject char3;
    [SerializeField]
    private GameObject char4;
    [SerializeField]
    private GameObject charRicky;
    [SerializeField]
    private GameObject charMatt;
    [SerializeField]
    private GameObject charHypno;
    [SerializeField]
    private GameObject charMysto;

    [SerializeField]
    private GameObject map1;
    [SerializeField]
    private GameObject map2;

    /// <summary>
    /// Public string that GamePanelSwitcher.switchToEnd copies straight into the end panel's text.
    /// </summary>
    [SerializeField]
    public string collected;

    public GameObject charChar;
    public bool cyanDesign;

    // Start is called before the first frame update
    void Start()
    {
        allInactive();
        // These are the numbers selectThing writes in the lobby; an unset key reads as 0 and falls
        // through to the defaults below.
        int map = PlayerPrefs.GetInt("map");
        int charInt = PlayerPrefs.GetInt("char");
        if (map == 1)
        {
            map1.SetActive(true);
            cyanDesign = false;
        }
        else if (map == 2)
        {
            map2.SetActive(true);
            cyanDesign = true;
        }
        else
        {
            // Any map number other than 1 or 2, including 0, uses map 2 and the cyan design.
            map2.SetActive(true);
            cyanDesign = true;
        }
        if (charInt == 1)
        {
            char1.SetActive(true);
            charChar = char1;
        }
        else if (charInt == 2)
        {
            char2.SetActive(true);
            charChar = char2;
        }
        else if (charInt == 3)
        {
            char3.SetActive(true);
            charChar = char3;
        }
        else if (charInt == 4)
        {
            char4.SetActive(true);
            charChar = char4;
        }
        else if (charInt == 5)
        {
            charRicky.SetActive(true);
            charChar = charRicky;
        }
        else if (charInt == 6)
        {
            charMatt.SetActive(true);
            charChar = charMatt;
        }
        else if (charInt == 7)
        {
            charHypno.SetActive(true);
            charChar = charHypno;
        }
        else if (charInt == 8)
        {
            charMysto.SetActive(true);
            charChar = charMysto;
        }
        else
        {
            // Any character number outside 1 to 8 falls back to the first character.
            char1.SetActive(true);
            charChar = char1;
        }
    }
    public void allInactive()
    {
        // Runs before anything is enabled, so objects left active in the scene cannot appear
        // beside the chosen ones.
        char1.SetActive(false);
        char2.SetActive(false);
        char3.SetActive(false);
        char4.SetActive(false);
        charRicky.SetActive(false);
        charMatt.SetActive(false);
        charHypno.SetActive(false);
        charMysto.SetActive(false);
        map1.SetActive(false);
        map2.SetActive(false);
    }
}
