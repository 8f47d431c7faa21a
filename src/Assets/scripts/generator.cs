/*
 * Scrolls obstacle segments leftward, recycles them once they leave the screen, and scores one
 * point per recycled segment. nowNewOn is the newest segment and nowOldOn the one before it. A new
 * segment is added when the newest reaches x 2, and the older one is sent back to x 20.54 once it
 * passes −15.7112. The cyan or pink pool is chosen from loadMapChar.cyanDesign.
 */
using System.Collections.Generic;
using UnityEngine;

public class generator : MonoBehaviour
{
    [SerializeField]
    private GameObject[] optionsPink;
    [SerializeField]
    private GameObject[] optionsCyan;
    [SerializeField]
    private GameObject MattCoinPink;
    [SerializeField]
    private GameObject MattCoinCyan;
    [SerializeField]
    private GameObject finishObject;
    [SerializeField]
    private float speed;

    private GameObject nowNewOn;
    private GameObject nowOldOn;
    private List<GameObject> currentlyOnScreen;
    public int score;
    public bool firstObstPassed = false;

    loadMapChar loader;
    MattCoin mattCoinData;
    void Start()
    {
        // cyanDesign is set in loadMapChar's own Start, and the Matt coin of the matching design
        // is the one rolled for below.
        loader = GetComponent<loadMapChar>();
        if (loader.cyanDesign)
        {
            mattCoinData = MattCoinCyan.GetComponent<MattCoin>();
        }
        else
        {
            mattCoinData = MattCoinPink.GetComponent<MattCoin>();
        }
        nowNewOn = getRandomOption(loader.cyanDesign);
        nowOldOn = nowNewOn;
        currentlyOnScreen = new List<GameObject>();
        currentlyOnScreen.Add(nowNewOn);
        score = 0;
        firstObstPassed = false;
    }
    void Update()
    {
        // The next segment spawns once the newest has scrolled to x 2; firstObstPassed stays true
        // from the first spawn on.
        if (nowNewOn.transform.position.x <= 2f)
        {
            nowOldOn = nowNewOn;
            nowNewOn = getRandomOption(loader.cyanDesign);
            currentlyOnScreen.Add(nowNewOn);
            firstObstPassed = true;
        }
        if(nowOldOn.transform.position.x <= -15.7112)
        {
            // The integer Random.Range excludes its maximum: at score 0 this draws 1 to 49, so the
            // odds are 1 in 49, and at score 40 it draws 1 to 9.
            int chance = Random.Range(1, Mathf.Abs(50 - score));
            Debug.Log("%: " + chance.ToString());
            if ((chance == 1) && (mattCoinData.spawnable))
            {
                mattCoinData.setCollactability(true, false);
            }
            currentlyOnScreen.Remove(nowOldOn);
            // Moving the segment off the right edge lets the same object be picked and scrolled in
            // again later.
            nowOldOn.transform.position = new Vector2(20.54f, nowOldOn.transform.position.y);
            score++;
        }

        //moversz itt mindent
        foreach (GameObject gameObject in currentlyOnScreen)
        {
            Debug.Log("+ " + gameObject.name);
            // Movement scales with Time.deltaTime, so the timeScale of 0 set by the pause and end
            // panels stops scrolling.
            gameObject.transform.position += Vector3.left * speed * Time.deltaTime;
        }
    }

    public GameObject getRandomOption(bool cyan)
    {
        GameObject gameObj;
        if (cyan)
        {
            List<GameObject> onceMore = new List<GameObject>();
            foreach (GameObject gameObject in optionsCyan)
            {
                if ((gameObject != nowNewOn) || (gameObject != nowOldOn))
                {
                    onceMore.Add(gameObject);
                }
            }
            // The active pool must be non-empty, or this index is out of range.
            gameObj = onceMore[Random.Range(0, onceMore.Count)];

        }
        else
        {
            List<GameObject> onceMore = new List<GameObject>();
            foreach (GameObject gameObject in optionsPink)
            {
                if ((gameObject != nowNewOn) || (gameObject != nowOldOn))
                {
                    onceMore.Add(gameObject);
                }
            }
            gameObj = onceMore[Random.Range(0, onceMore.Count)];
        }
        return gameObj;
    }
}
