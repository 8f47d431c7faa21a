/*
 * Unlockable coin that starts hidden and uncollectable, and becomes visible only when
 * setCollactability(true, ...) is called. A player touching it while collectable stores the "matt"
 * unlock in PlayerPrefs and adds a line to the loader's collected text. Start uses the saved
 * unlock flag and play count to decide whether it may spawn at all.
 */
using UnityEngine;

public class MattCoin : MonoBehaviour
{

    [SerializeField] GameObject mainCam;
    loadMapChar loader;
    SpriteRenderer SR;

    public bool spawnable;
    public bool collectable;

    // Start is called before the first frame update
    void Start()
    {
        loader = mainCam.GetComponent<loadMapChar>();
        SR = this.GetComponent<SpriteRenderer>();

        int unlocked = PlayerPrefs.GetInt("matt");
        int played = PlayerPrefs.GetInt("played");
        setCollactability(false,true);
        spawnable = true;
        // Spawning is ruled out once unlocked or with fewer than 20 recorded plays; for example,
        // played = 19 leaves spawnable false.
        if(unlocked == 1 || played < 20)
        {
            spawnable = false;
        }
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {       
        if (collision.CompareTag("Player"))
        {
            if (collectable)
            {
                Debug.Log("MATTTT");
                PlayerPrefs.SetInt("matt", 1);
                // Saving immediately makes the unlock persist even if the app closes before
                // PlayerPrefs would otherwise be written.
                PlayerPrefs.Save();
                setCollactability(false, false);
                loader.collected = loader.collected + "+ Matt Freigeschaltet \n";
                spawnable = false;
            }
            
        }
    }

    /// <summary>
    /// The flag and the renderer are switched together, so the coin is never collectable while
    /// invisible; firstCall only suppresses the "ON" log.
    /// </summary>
    public void setCollactability(bool Collactability, bool firstCall)
    {
        if (Collactability == true)
        {
            if(firstCall==false) Debug.Log("ON");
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
