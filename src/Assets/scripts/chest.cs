/*
 * Runs a chest opening. OpenChest takes 150 from the saved ScoreInv balance and, after a one
 * second wait, swaps the closed chest for the open one and grants one card. Update then shrinks
 * the open chest and grows the cards by speed each frame until both finish. The next tap or click
 * resets the chest and cards and returns to the chests panel.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class chest : MonoBehaviour
{
    public GameObject closedChest;
    public GameObject openChest;
    [SerializeField]
    private GameObject cardJ;
    [SerializeField]
    private GameObject cardB;
    [SerializeField]
    private GameObject cardMessi;
    [SerializeField]
    private GameObject mainCam;
    [SerializeField]
    private bool animationEnded;
    [SerializeField]
    private bool animating;
    public float speed;
    // Start is called before the first frame update
    void Start()
    {
        closedChest.SetActive(true);
        openChest.SetActive(false);
        animationEnded = false;
        animating = false;
    }

    // Update is called once per frame
    void Update()
    {
        if ((Input.touchCount > 0) || (Input.GetKeyDown(KeyCode.Mouse0)))
        {
            // Taps before the animation ends are ignored, so the reward stays on screen until the
            // shrink and the grow have both completed.
            if (animationEnded)
            {
                mainCam.GetComponent<LobbyPanelSwitcher>().switchToChests();
                closedChest.SetActive(true);
                openChest.SetActive(false);
                // Restores the scale that the shrink animation reduced, so the next opening starts
                // at full size.
                openChest.transform.localScale = new Vector3(1f, 1f, 1f);
                cardJ.SetActive(false);
                cardB.SetActive(false);
                cardMessi.SetActive(false);
                animationEnded = false;
            }
        }
        if (animating)
        {
            if(openChest.transform.localScale.x > 0f)
            {
                openChest.transform.localScale = new Vector3(openChest.transform.localScale.x - speed, openChest.transform.localScale.y - speed, 0f);
            }
            if (cardJ.transform.localScale.x < 1f)
            {
                cardJ.transform.localScale = new Vector3(openChest.transform.localScale.x + speed, openChest.transform.localScale.y + speed, 0f);
                cardB.transform.localScale = new Vector3(openChest.transform.localScale.x + speed, openChest.transform.localScale.y + speed, 0f);
                cardMessi.transform.localScale = new Vector3(openChest.transform.localScale.x + speed, openChest.transform.localScale.y + speed, 0f);
            }
            // Both the shrink and the grow must have finished before a tap can reset the chest.
            if(openChest.transform.localScale.x <= 0f && cardJ.transform.localScale.x >= 1f)
            {
                animating = false;
                animationEnded = true;
            }

        }
    }
    public void OpenChest()
    {
        PlayerPrefs.SetInt("ScoreInv", PlayerPrefs.GetInt("ScoreInv") - 150);
        StartCoroutine(openfinally());
    }
    private IEnumerator openfinally()
    {
        yield return new WaitForSeconds(1);
        closedChest.SetActive(false);
        openChest.SetActive(true);
        // Integer Random.Range excludes 6, giving 1 to 5. cardJ and cardB each have a 2 in 5
        // chance and cardMessi has 1 in 5.
        int random = Random.Range(1, 6);
        if(random == 1 || random == 2)
        {
            cardJ.SetActive(true);
            PlayerPrefs.SetInt("cardJ", PlayerPrefs.GetInt("cardJ") + 1);
        }
        else if (random == 3 || random == 4)
        {
            cardB.SetActive(true);
            PlayerPrefs.SetInt("cardB", PlayerPrefs.GetInt("cardB") + 1);
        }
        else if (random == 5)
        {
            cardMessi.SetActive(true);
            PlayerPrefs.SetInt("cardMessi", PlayerPrefs.GetInt("cardMessi") + 1);
        }
        // The animation flag is set last, after the chosen card is already active and its counter
        // saved.
        animating = true;



    }
}
