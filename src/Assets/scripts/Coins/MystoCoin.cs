/*
 * Repeatable coin that raises the saved "mysto" count by one per pickup, up to a cap of 100.
 * Update watches the parent's x position: while it is past 14, the coin is armed as spawnable. On
 * the first frame after that stops, it gets one coin-flip chance to appear and become collectable.
 * A collected coin hides itself and adds a note to the loader's collected text.
 */
using UnityEngine;

public class MystoCoin : MonoBehaviour
{

    [SerializeField] GameObject mainCam;
    loadMapChar loader;
    SpriteRenderer SR;

    public bool spawnable;
    public bool collectable;
    public int mystoScore;

    // Start is called before the first frame update
    void Start()
    {
        loader = mainCam.GetComponent<loadMapChar>();
        SR = this.GetComponent<SpriteRenderer>();

        mystoScore = PlayerPrefs.GetInt("mysto");
        int played = PlayerPrefs.GetInt("played");
        setCollactability(false, true);
        spawnable = true;
        // No spawning once 100 coins are saved or before 5 plays are recorded.
        if (mystoScore >= 100 || played < 5)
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
                Debug.Log("MYSTOOO");
                PlayerPrefs.SetInt("mysto", (PlayerPrefs.GetInt("mysto") + 1));
                PlayerPrefs.Save();
                setCollactability(false, false);
                loader.collected = loader.collected + "+ Mysto Coin";
                spawnable = false;
            }

        }
    }

    // Update is called once per frame
    void Update()
    {
        mystoScore = PlayerPrefs.GetInt("mysto");
        // Any frame failing this test, including one where the score has reached 100, falls to the
        // else branch.
        if (this.gameObject.transform.parent.gameObject.transform.position.x > 14 && mystoScore < 100 && PlayerPrefs.GetInt("played") >= 5)
        {
            spawnable = true;
        }
        else
        {
            // spawnable still being true here means the condition has just stopped holding. It is
            // cleared first, so the roll happens once per pass rather than every frame.
            if (spawnable == true)
            {
                spawnable = false;
                // The int overload excludes the upper bound, so it returns 1 or 2, giving a 50%
                // chance.
                if (Random.Range(1, 3) == 1)
                {
                    setCollactability(true, false);
                }
            }
        }
    }

    public void setCollactability(bool Collactability, bool firstCall)
    {
        if (Collactability == true)
        {
            if (firstCall == false) Debug.Log("ON");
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
