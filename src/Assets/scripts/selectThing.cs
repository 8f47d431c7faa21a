/*
 * Records a character or map choice from the lobby. Each method moves a highlight image onto the
 * chosen option, writes the choice number to PlayerPrefs and saves at once, so loadMapChar in the
 * game scene can read it. Characters 1 to 4 share one highlight, 5 to 8 use a second one on the
 * other character panel, and the maps use a third.
 */
using UnityEngine;

public class selectThing : MonoBehaviour
{
    [SerializeField]
    private GameObject selectImageChar;
    [SerializeField]
    private GameObject selectImageMap;
    [SerializeField]
    private GameObject selectImageChar1;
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

    public void selectChar1()
    {
        selectImageChar.transform.position = char1.transform.position;
        selectImageChar.SetActive(true);
        // loadMapChar maps these numbers back to char1 through charMysto in the same 1-to-8 order.
        PlayerPrefs.SetInt("char", 1);
        // Save writes the preferences out now rather than only on a normal quit, so the choice is
        // kept even if the app ends abruptly.
        PlayerPrefs.Save();
    }
    public void selectChar2()
    {
        selectImageChar.transform.position = char2.transform.position;
        selectImageChar.SetActive(true);
        PlayerPrefs.SetInt("char", 2);
        PlayerPrefs.Save();
    }
    public void selectChar3()
    {
        selectImageChar.transform.position = char3.transform.position;
        selectImageChar.SetActive(true);
        PlayerPrefs.SetInt("char", 3);
        PlayerPrefs.Save();
    }
    public void selectChar4()
    {
        selectImageChar.transform.position = char4.transform.position;
        selectImageChar.SetActive(true);
        PlayerPrefs.SetInt("char", 4);
        PlayerPrefs.Save();
    }
    public void selectChar5()
    {
        // Second-page characters use selectImageChar1, which LobbyPanelSwitcher.switchToChar1
        // hides again when the saved number is 4 or less.
        selectImageChar1.transform.position = charRicky.transform.position;
        selectImageChar1.SetActive(true);
        PlayerPrefs.SetInt("char", 5);
        PlayerPrefs.Save();
    }
    public void selectChar6()
    {
        selectImageChar1.transform.position = charMatt.transform.position;
        selectImageChar1.SetActive(true);
        PlayerPrefs.SetInt("char", 6);
        PlayerPrefs.Save();
    }
    public void selectChar7()
    {
        selectImageChar1.transform.position = charHypno.transform.position;
        selectImageChar1.SetActive(true);
        PlayerPrefs.SetInt("char", 7);
        PlayerPrefs.Save();
    }
    public void selectChar8()
    {
        selectImageChar1.transform.position = charMysto.transform.position;
        selectImageChar1.SetActive(true);
        PlayerPrefs.SetInt("char", 8);
        PlayerPrefs.Save();
    }
    public void selectMap1()
    {
        // Unlike the character methods, this moves the map highlight but does not activate it.
        selectImageMap.transform.position = map1.transform.position;
        PlayerPrefs.SetInt("map", 1);
        PlayerPrefs.Save();
    }
    public void selectMap2()
    {
        selectImageMap.transform.position = map2.transform.position;
        PlayerPrefs.SetInt("map", 2);
        PlayerPrefs.Save();
    }

}
