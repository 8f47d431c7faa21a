/*
 * Drives the lobby menu by showing one panel at a time and filling it from values saved in
 * PlayerPrefs. Every switch method first calls hideAllPanels, then enables its own panel. The
 * character and map panels call the selectThing component on the same GameObject to move a
 * highlight back onto the saved choice, which also writes that choice back and saves it. The
 * stats, card, chest and achievement panels only read saved counters, and most compare them with
 * fixed thresholds.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LobbyPanelSwitcher : MonoBehaviour
{
    [SerializeField]
    private GameObject lobbyPanel;
    [SerializeField]
    private GameObject settingsPanel;
    [SerializeField]
    private GameObject charPanel;
    [SerializeField]
    private GameObject char1Panel;
    [SerializeField]
    private GameObject mapPanel;
    [SerializeField]
    private GameObject statsPanel;
    [SerializeField]
    private GameObject achsPanel;
    [SerializeField]
    private GameObject achs1Panel;
    [SerializeField]
    private GameObject achs2Panel;
    [SerializeField]
    private GameObject achsOrCardsPanel;
    [SerializeField]
    private GameObject cardsPanel;
    [SerializeField]
    private GameObject chestsPanel;
    [SerializeField]
    private GameObject chestPanel;
    // achsImgs
    [SerializeField]
    private GameObject achsImg1;
    [SerializeField]
    private GameObject achsImg2;
    [SerializeField]
    private GameObject achsImg3;
    [SerializeField]
    private GameObject achsImg4;
    [SerializeField]
    private GameObject achsImg5;
    [SerializeField]
    private GameObject achsimgImg6;
    // achsplayImgs
    [SerializeField]
    private GameObject achsPlayImg1;
    [SerializeField]
    private GameObject achsPlayImg2;
    [SerializeField]
    private GameObject achsPlayImg3;
    [SerializeField]
    private GameObject achsPlayImg4;
    [SerializeField]
    private GameObject achsPlayImg5;
    // charImgs
    [SerializeField]
    private GameObject charRickyImg;
    [SerializeField]
    private GameObject charMattImg;
    [SerializeField]
    private GameObject charHypnoImg;
    [SerializeField]
    private GameObject charMystoImg;
    // char/map
    [SerializeField]
    private GameObject selectImageChar;
    [SerializeField]
    private GameObject selectImageChar1;
    //stats
    [SerializeField]
    private Text played;
    [SerializeField]
    private Text score;
    [SerializeField]
    private Text totalScore;
    // rewards
    [SerializeField]
    private Text HypnoCoins;
    [SerializeField]
    private Text MystoCoins;
    [SerializeField]
    private Text scoreInv;
    [SerializeField]
    private GameObject chest;
    // cards
    [SerializeField]
    private Text cardScoreJ;
    [SerializeField]
    private Text cardScoreB;
    [SerializeField]
    private Text cardScoreMessi;


    private selectThing sT;
    // Start is called before the first frame update
    void Start()
    {
        // sT must be set before any switch runs, because switchToChar, switchToMap and
        // switchToChar1 call into it.
        sT = GetComponent<selectThing>();

        hideAllPanels();
        lobbyPanel.SetActive(true);
    }
    public void switchToSettings()
    {
        hideAllPanels();
        settingsPanel.SetActive(true);
    }
    public void switchToLobby()
    {
        hideAllPanels();
        lobbyPanel.SetActive(true);
    }
    public void switchToChar()
    {
        hideAllPanels();
        charPanel.SetActive(true);

        // Saved character number: 1 to 4 are on this panel and 5 to 8 on the second character
        // panel; an unset key reads as 0.
        int char_ = PlayerPrefs.GetInt("char");

        // The first-page highlight is hidden when the saved character is on the second page. With
        // 0 it is shown, but no select call below moves it, so it stays wherever it was last
        // placed.
        if (char_ > 4)
        {
            selectImageChar.SetActive(false);
        }
        else
        {
            selectImageChar.SetActive(true);
        }

        // The matching select method moves the highlight onto the saved character and writes the
        // same number back before saving.
        if (char_ == 1)
        {
            sT.selectChar1();
        }
        else if (char_ == 2)
        {
            sT.selectChar2();
        }
        else if (char_ == 3)
        {
            sT.selectChar3();
        }
        else if (char_ == 4)
        {
            sT.selectChar4();
        }
        else if (char_ > 4)
        {
            selectImageChar.SetActive(false);
        }

    }
    public void switchToMap()
    {
        hideAllPanels();
        mapPanel.SetActive(true);
        // Only maps 1 and 2 move the map highlight; any other value, including 0 when unset,
        // leaves it where it was.
        int map_ = PlayerPrefs.GetInt("map");

        if (map_ == 1)
        {
            sT.selectMap1();
        }
        else if (map_ == 2)
        {
            sT.selectMap2();
        }
    }
    public void switchToStats()
    {
        hideAllPanels();
        statsPanel.SetActive(true);

        string played_ = PlayerPrefs.GetInt("played").ToString();
        string score_ = PlayerPrefs.GetInt("highScore").ToString();
        string totalScore_ = PlayerPrefs.GetInt("TotalScore").ToString();

        played.text = played_;
        score.text = score_;
        totalScore.text = totalScore_;
    }
    public void switchToAchOrCards()
    {
        hideAllPanels();
        achsOrCardsPanel.SetActive(true);
    }
    public void switchToCards()
    {
        hideAllPanels();
        // The panel is enabled only after all three card texts are filled.
        int scoreJ = PlayerPrefs.GetInt("cardJ");
        int scoreB = PlayerPrefs.GetInt("cardB");
        int scoreMessi = PlayerPrefs.GetInt("cardMessi");


        cardScoreJ.text = scoreJ.ToString();
        cardScoreB.text = scoreB.ToString();
        cardScoreMessi.text = scoreMessi.ToString();

        cardsPanel.SetActive(true);
    }
    public void switchToChests()
    {
        hideAllPanels();
        // The label shows progress toward the 150 needed to open a chest: 90 shows "90 / 150" in
        // red, and 150 or more turns it green.
        scoreInv.text = PlayerPrefs.GetInt("ScoreInv").ToString() + " / 150";
        if (PlayerPrefs.GetInt("ScoreInv") >= 150)
        {
            scoreInv.color = Color.green;
        }
        else
        {
            scoreInv.color = Color.red;
        }
        chestsPanel.SetActive(true);
    }
    public void openChest()
    {
        // Below 150 the call does nothing and the chests panel stays open; at 150 or more it
        // switches to the chest panel and hands off to the chest component on the chest object.
        if (PlayerPrefs.GetInt("ScoreInv") >= 150)
        {
            hideAllPanels();
            chestPanel.SetActive(true);
            this.chest.GetComponent<chest>().OpenChest();
        }
    }
    public void switchToAchs()
    {
        hideAllPanels();

        int score_ = PlayerPrefs.GetInt("highScore");

        // All five badges are hidden first, so the shown set matches the current high score rather
        // than whatever was enabled before.
        achsImg1.SetActive(false);
        achsImg2.SetActive(false);
        achsImg3.SetActive(false);
        achsImg4.SetActive(false);
        achsImg5.SetActive(false);

        // The checks are independent and cumulative: a high score of 12 passes 1, 5 and 10 and
        // lights the first three badges.
        if (score_ >= 1)
        {
            achsImg1.SetActive(true);
        }
        if (score_ >= 5)
        {
            achsImg2.SetActive(true);
        }
        if (score_ >= 10)
        {
            achsImg3.SetActive(true);
        }
        if (score_ >= 50)
        {
            achsImg4.SetActive(true);
        }
        if (score_ >= 100)
        {
            achsImg5.SetActive(true);
        }

        achsPanel.SetActive(true);
    }
    public void switchToAchs1()
    {
        hideAllPanels();

        // Same pattern as switchToAchs, but on the games-played count with thresholds 50, 100,
        // 200, 500 and 1000; 150 games lights the first two.
        int played_ = PlayerPrefs.GetInt("played");

        achsPlayImg1.SetActive(false);
        achsPlayImg2.SetActive(false);
        achsPlayImg3.SetActive(false);
        achsPlayImg4.SetActive(false);
        achsPlayImg5.SetActive(false);
        Debug.Log(played_);
        if (played_ >= 50)
        {
            achsPlayImg1.SetActive(true);
        }
        if (played_ >= 100)
        {
            achsPlayImg2.SetActive(true);
        }
        if (played_ >= 200)
        {
            achsPlayImg3.SetActive(true);
        }
        if (played_ >= 500)
        {
            achsPlayImg4.SetActive(true);
        }
        if (played_ >= 1000)
        {
            achsPlayImg5.SetActive(true);
        }


        achs1Panel.SetActive(true);
    }
    public void switchToAchs2()
    {
        hideAllPanels();

        int score_ = PlayerPrefs.GetInt("highScore");

        // The single badge on this page needs a high score of 500.
        achsimgImg6.SetActive(false);
        Debug.Log(score_);
        if (score_ >= 500)
        {
            achsimgImg6.SetActive(true);
        }


        achs2Panel.SetActive(true);
    }
    public void switchToChar1()
    {
        hideAllPanels();

        // ricky and matt must equal exactly 1 for their images to show, while hypno and mysto are
        // counts compared with 20 and 100.
        int ricky = PlayerPrefs.GetInt("ricky");
        int matt = PlayerPrefs.GetInt("matt");
        int hypno = PlayerPrefs.GetInt("hypno");
        int mysto = PlayerPrefs.GetInt("mysto");
        int char_ = PlayerPrefs.GetInt("char");

        charRickyImg.SetActive(false);
        charMattImg.SetActive(false);
        charHypnoImg.SetActive(false);
        charMystoImg.SetActive(false);

        // Progress labels are set first and replaced by the name once the threshold is reached:
        // hypno 7 shows "7/20", hypno 25 shows "Hypno".
        HypnoCoins.text = hypno.ToString() + "/20";
        MystoCoins.text = mysto.ToString() + "/100";

        if (ricky==1)
        {
            charRickyImg.SetActive(true);
        }
        if (matt == 1)
        {
            charMattImg.SetActive(true);
        }
        if (hypno >= 20)
        {
            charHypnoImg.SetActive(true);
            HypnoCoins.text = "Hypno";
        }
        if (mysto >= 100)
        {
            charMystoImg.SetActive(true);
            MystoCoins.text = "Mysto";

        }
        // Only characters 5 to 8 move the second highlight; a first-page choice leaves it in place
        // and it is hidden below.
        if (char_ == 5)
        {
            sT.selectChar5();
        }
        else if (char_ == 6)
        {
            sT.selectChar6();
        }
        else if (char_ == 7)
        {
            sT.selectChar7();
        }
        else if (char_ == 8)
        {
            sT.selectChar8();
        }
        // Runs after the select call, so the second highlight ends up visible only when the saved
        // character belongs to this page.
        if (char_ > 4)
        {
            selectImageChar1.SetActive(true);
        }
        else
        {
            selectImageChar1.SetActive(false);
        }

        char1Panel.SetActive(true);
    }

    public void hideAllPanels()
    {
        // Every panel this class switches to must be listed here, or it would stay visible beside
        // the next one.
        lobbyPanel.SetActive(false);
        settingsPanel.SetActive(false);
        charPanel.SetActive(false);
        mapPanel.SetActive(false);
        statsPanel.SetActive(false);
        achsPanel.SetActive(false);
        achs1Panel.SetActive(false);
        char1Panel.SetActive(false);
        achs2Panel.SetActive(false);
        achsOrCardsPanel.SetActive(false);
        cardsPanel.SetActive(false);
        chestsPanel.SetActive(false);
        chestPanel.SetActive(false);
    }
}
