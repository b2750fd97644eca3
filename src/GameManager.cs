/*
 * Runs the round cycle and the score and coin totals for the shooting scene. Awake restores a
 * saved run from ZPlayerPrefs, and incrementround starts the end-of-round check. checkgameover
 * counts the bird icons marked as killed and passes that count to startround. startround then
 * either advances through notifyround or shows the game-over notice before GameOver. GameOver
 * saves the best score, the coin total, and the current round, score and speed, which a scene
 * reload through continuegame reads back.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GameManager : MonoBehaviour {
    public bool Gameover;
    public bool roundstarted;
    public float escaperound;
    public Transform birdsremaining;
    public int score;
    public int coin;
    public int highscore;
    public int spawnnedbirds;
    public int birdtoshoot;
    public float birdspeed = 10f,maxdist = 5f;
    public int round=1;
    public Text Txt_score;
    public Text Txt_coins;
    public Text Txt_highscore_gameoverpanel;
    public Text Txt_gameOverPanel_score;
    public Text Txt_gameOverPanel_coins;
    public Text Txt_round_gameoverpanel;
    public GameObject GameOverPanel;
    public GameObject roundpanel;
    public GameObject notifygover;
    public Text roundtext;
    UIController uic;
    spawnBird spb;
    googlemanager google;
    sounds sound;
    /// <summary>
    /// The first color is the one UIController.setbirdkilled gives a killed bird's icon, and the
    /// second is the one it gives a missed bird; checkgameover counts only icons matching the
    /// first.
    /// </summary>
    Color32[] color = { new Color32(81, 193, 137, 187), new Color32(52, 51, 51, 187) };
    // Use this for initialization
    
    void Awake () {
        google = FindObjectOfType<googlemanager>();
        Time.timeScale = 1f;
        sound = FindObjectOfType<sounds>();
        spb = FindObjectOfType<spawnBird>();
        roundstarted = true;
        round = 1;
        birdtoshoot = 1;
        coin = 0;
        birdspeed = 10f;
        score = 0; 
        // The speed key marks a saved run, and its saved round, score and speed replace the
        // defaults set above. The menu and replay buttons write round 1, score 0 and speed 10
        // before loading.
        if(ZPlayerPrefs.HasKey("speed"))
        {
            
            round = ZPlayerPrefs.GetInt("round");
            score = ZPlayerPrefs.GetInt("score");
            birdspeed = ZPlayerPrefs.GetFloat("speed");
        }
        
        Txt_score.text = "score \n" + score.ToString();
        highscore = ZPlayerPrefs.GetInt("highscore");
        Gameover = false;
        uic = FindObjectOfType<UIController>();
    }
	
	// Update is called once per frame
	void Update () {
        
    }
    public IEnumerator checkgameover()
    {
        int birdct = 0;
        // Each killed icon goes dark for 0.2 seconds, and the loop then waits 0.5 seconds before
        // moving on, so the count plays out as a short animation.
        foreach(Transform bird in birdsremaining)
        {
            Debug.Log("corutine");
            sound.playaudio(2);
            if (bird.gameObject.GetComponent<Image>().color == color[0])
            {
                bird.gameObject.GetComponent<Image>().enabled = false;
                yield return new WaitForSeconds(0.2f);
                bird.gameObject.GetComponent<Image>().enabled = true;
                bird.transform.SetSiblingIndex(0);
                birdct++;
                yield return new WaitForSeconds(0.5f);
            }
        }
        // Runs only after every icon has been visited, so the round result waits for the whole
        // animation.
        startround(birdct);
    }
    public IEnumerator notifyround()
    {
       
        round++;
        roundpanel.SetActive(true);
        sound.playaudio(3);
        roundtext.text = "ROUND \n" + round.ToString();
        yield return new WaitForSeconds(1f);
        roundpanel.SetActive(false);
        birdtoshoot = 1;
        foreach (Transform bird in birdsremaining)
        {
            bird.gameObject.GetComponent<Image>().color = Color.white;
        }
        uic.setround(round);
        // Birds get 2 faster each round: from 10, round 2 uses 12 and round 3 uses 14.
        birdspeed = birdspeed+2f;
        escaperound = escaperound + 3; 
        if (maxdist >= 8f)
        {
            maxdist = maxdist - 2;
        }
        roundstarted = true;
        // On every fifth round the spawner's coin flag is set, so its next birds are drawn from
        // the range that includes index 4.
        if (round % 5 == 0)
        {
            spb.coin = true;
        }
        // spawnBird.respawnbird only spawns while this count is zero or below, so it is cleared
        // first.
        spawnnedbirds = 0;
        spb.respawnbird();
    }
    //roundincrement
   public void incrementround()
    {
        roundstarted = false;
        StartCoroutine(checkgameover());
    }
    public IEnumerator notifygameover()
    {
        notifygover.SetActive(true);
        yield return new WaitForSeconds(2f);
        notifygover.SetActive(false);
        Debug.Log("game over");
        GameOver();
    }
    public void startround(int ct)
    {
        // At least five killed birds are needed to pass: a count of 5 advances the round, while 4
        // ends the game.
        if (ct >= 5 )
        {
            StartCoroutine(notifyround());
        }
        else
        {
            sound.playaudio(4);
            //gameovernotification
            StartCoroutine(notifygameover());
           
            
        }
    }
    public void UpdateScore(int a)
    {
        score += a;
        Txt_score.text = "SCORE \n"+score.ToString();
    }
    public void UpdateCoins(int a)
    {
        coin += a;
        Txt_coins.text = coin.ToString();
    }
    public void GameOver()
    {
        Gameover = true;
        setHighscore();
        GameOverPanel.SetActive(true);
        Txt_gameOverPanel_score.text = "  "+ score.ToString();
        Txt_highscore_gameoverpanel.text = "  " + highscore.ToString();
        Txt_round_gameoverpanel.text = "  " + round;
        

    }

    public void setHighscore()
    {
        
        if (score > highscore)
        {
            highscore = score;
            ZPlayerPrefs.SetInt("highscore", highscore);
           
            google.ReportScore(score);
        }
        // Coins earned in this run are added to the stored total: a stored 40 plus 15 earned saves
        // 55.
        int c = 0;
        if(ZPlayerPrefs.HasKey("coins"))
        { 
        c = ZPlayerPrefs.GetInt("coins");
        }
        ZPlayerPrefs.SetInt("coins", c + coin);
        ZPlayerPrefs.SetInt("score", score);
        ZPlayerPrefs.SetInt("round", round);
        ZPlayerPrefs.SetFloat("speed", birdspeed);
    }
    public void continuegame()
    {
        // Reloading the active scene runs Awake again, which picks up what setHighscore saved.
        UnityEngine.SceneManagement.SceneManager.LoadScene(UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex);
    }
}
