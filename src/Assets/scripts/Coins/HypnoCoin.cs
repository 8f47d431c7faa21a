/*
 * Shows a rare coin, but only after ten or more saved plays and while fewer than twenty coins are
 * saved. Update arms it while the parent is past x 14 and rolls once when the parent leaves that
 * zone. A winning roll shows the coin. A player trigger while it is visible adds one to the saved
 * "hypno" count and appends to loader.collected.
 */
using UnityEngine;

public class HypnoCoin : MonoBehaviour
{
    [SerializeField]
    private GameObject mainCam;
    public bool spawnable;
    public bool collectable;
    private loadMapChar loader;
    private SpriteRenderer SR;
    public int HypnoScore;
    // Start is called before the first frame update
    void Start()
    {
        loader = mainCam.GetComponent<loadMapChar>();
        SR = GetComponent<SpriteRenderer>();
        HypnoScore = PlayerPrefs.GetInt("hypno");
        int played = PlayerPrefs.GetInt("played");
        // Starts hidden and not collectable, so the coin can only appear after a winning roll in
        // Update.
        setCollactability(false, true);
        spawnable = true;
        if((HypnoScore >= 20) || (played < 10))
        {
            spawnable = false;
        }

    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("Player") && collectable)
        {
            Debug.Log("MATTTT");
            PlayerPrefs.SetInt("hypno", PlayerPrefs.GetInt("hypno") + 1);
            PlayerPrefs.Save();
            setCollactability(false, false);
            loader.collected += "+ Hypno Coin";
            spawnable = false;
        }
    }
    private void Update()
    {
        HypnoScore = PlayerPrefs.GetInt("hypno");
        if ((gameObject.transform.parent.gameObject.transform.position.x > 14f) && (HypnoScore < 20) && (PlayerPrefs.GetInt("played") >= 10))
        {
            spawnable = true;
        }
        else
        {
            if (spawnable)
            {
                spawnable = false;
                // Integer Random.Range excludes the upper bound, so this picks 1 to 19, about a 1
                // in 19 chance each time the coin is armed.
                if (Random.Range(1, 20) == 1)
                {
                    setCollactability(true, false);
                }
            }
        }
    }
    public void setCollactability(bool Collactability, bool firstCall)
    {
        if (Collactability)
        {
            if (!firstCall)
            {
                Debug.Log("ON");
            }
            collectable = true;
            SR.enabled = true;
        }
        else
        {
            collectable = false;
            SR.enabled = false;
        }

    }
}
