/*
 * On each physics step, ends a run when the character touches a hazard layer or drops left of x
 * -9.8, once the generator reports the first obstacle passed. It then adds the run's score to the
 * saved totals.
 */
using UnityEngine;

public class endProofer : MonoBehaviour
{
    private generator Gen;
    private loadMapChar loader;
    private BoxCollider2D bC;
    private GamePanelSwitcher GPS;

    [SerializeField]
    private LayerMask bpLayerMask;
    
    // Start is called before the first frame update
    void Start()
    {
        Gen = GetComponent<generator>();
        loader = GetComponent<loadMapChar>();
        GPS = GetComponent<GamePanelSwitcher>();
    }
    private void FixedUpdate()
    {
        if (isBad() || (loader.charChar.transform.position.x < -9.8f))
        {
            if (Gen.firstObstPassed)
            {
                GPS.switchToEnd();

                int highScore = PlayerPrefs.GetInt("highScore");
                // The played count feeds the ten-play requirement that HypnoCoin checks before it
                // can spawn.
                PlayerPrefs.SetInt("played", PlayerPrefs.GetInt("played") + 1);
                PlayerPrefs.SetInt("TotalScore", PlayerPrefs.GetInt("TotalScore") + Gen.score);
                // ScoreInv is the spendable balance that opening a chest takes 150 from.
                PlayerPrefs.SetInt("ScoreInv", PlayerPrefs.GetInt("ScoreInv") + Gen.score);
                if (Gen.score > highScore)
                {
                    PlayerPrefs.SetInt("highScore", Gen.score);
                    PlayerPrefs.Save();
                }
                

            }
        }
    }
    public bool isBad()
    {
        bC = loader.charChar.GetComponent<BoxCollider2D>();
        // The near-zero cast distance makes this an overlap test at the collider's current bounds.
        RaycastHit2D raycastHit = Physics2D.BoxCast(bC.bounds.center, bC.bounds.size, 0f, Vector2.right, 0.00000001f, bpLayerMask);
        return raycastHit.collider != null;
    }
}
