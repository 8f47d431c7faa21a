/*
 * One-time unlock pickup. Start deactivates the object if "ricky" is already unlocked or fewer
 * than 150 plays are recorded. Otherwise, the first player contact stores the unlock, adds a note
 * to the loader's text and deactivates the object.
 */
using UnityEngine;

public class RickyCoin : MonoBehaviour
{

    [SerializeField] GameObject mainCam;
    loadMapChar loader;


    // Start is called before the first frame update
    void Start()
    {
        loader = mainCam.GetComponent<loadMapChar>();
        int unlocked = PlayerPrefs.GetInt("ricky");
        int played = PlayerPrefs.GetInt("played");
        if (unlocked == 1 || played < 150)
        {
            this.gameObject.SetActive(false);
        }
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("Player"))
        {
            Debug.Log("RICKYYY");
            PlayerPrefs.SetInt("ricky", 1);
            loader.collected = loader.collected + "+ Ricky Freigeschaltet \n";
            this.gameObject.SetActive(false);            
        }

        
    }


}
