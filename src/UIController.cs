/*
 * Drives the menu and in-game interface. In scene 0 it loads the sound preference and the high
 * score. In other scenes it finds the GameManager, shows the round and blinks the icon of the bird
 * currently being shot while a round runs. On game over it shows a retry panel whose fill drains
 * before the stats panel appears. The play, replay and scene buttons reset the saved score, round
 * and speed, so GameManager.Awake starts a fresh run, and other buttons hand off to googlemanager,
 * the store page or an Android share.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class UIController : MonoBehaviour
{
    public string PackageName;
    public GameObject QuitGamePanel;
    public GameObject birdsremaining;
    public GameObject gameoverpanel,retrivepanel,gamestatspanel,loadingpanel;
    public Image retrive;
    SoundManager sm;
    public Sprite sprite_soundOn;
    public Sprite sprite_soundOff;
    public Image SoundButton;
    public Text Txt_Highscore;
    public Text Round;
    public Image Loadingbar;
    int highscore;
    GameManager gm;
    googlemanager google;
    public string share_subject = string.Empty;
    string Share_text_body = string.Empty;
    float time;
    
    void Start()
    {
        google = FindObjectOfType<googlemanager>();
        // gm is found only outside scene 0, and Update's game-over block depends on that.
        if (SceneManager.GetActiveScene().buildIndex == 0)
        {
            initsound();
            setHighscoreText();
        }
        else
        {
            gm = FindObjectOfType<GameManager>();
            Round.text = "R = " + gm.round.ToString();
        }
        // The share body is built once here, from the stored high score and PackageName.
        Share_text_body = "My best score is " + ZPlayerPrefs.GetInt("highscore") + " can you beat my score ? download now !\n https://play.google.com/store/apps/details?id="+PackageName;
    }

    void Update()
    {
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            QuitGamePanel.SetActive(true);
        }
        if(gm != null)
        {
            if(gm.roundstarted)
            {
                // While a round runs, the current icon toggles about every half second, and the
                // timer restarts after each toggle.
                if (time > 0.5f)
                {
                    time = 0f;
                    // birdtoshoot counts from 1, so the first bird maps to child 0.
                    if (birdsremaining.transform.GetChild(gm.birdtoshoot-1).gameObject.GetComponent<Image>().IsActive())
                    {
                        birdsremaining.transform.GetChild(gm.birdtoshoot-1).gameObject.GetComponent<Image>().enabled = false;
                    }
                    else
                    {
                        birdsremaining.transform.GetChild(gm.birdtoshoot-1).gameObject.GetComponent<Image>().enabled = true;
                    }
                
                }
                else
                {
                    time+=Time.deltaTime;
                }
            }
        }
        // Game-over handling is checked every frame: the retry panel shows only when googlemanager
        // reports that ads can be shown, and otherwise the stats panel shows directly.
        if(SceneManager.GetActiveScene().buildIndex != 0)
        {
            if(gm.Gameover)
            {
              
                if(google.canshowads())
                {
                    retrivepanel.SetActive(true);
                }
                else
                {
                    retrivepanel.SetActive(false);
                    gamestatspanel.SetActive(true);
                }
                if(gameoverpanel.activeSelf && retrivepanel.activeSelf)
                {
                    if(retrive.fillAmount >=0 )
                    {
                        // The fill drains at 0.2 per second, so a full fill of 1 empties in 5
                        // seconds, and then the stats panel replaces the retry panel.
                        retrive.fillAmount -= Time.deltaTime *0.2f;

                    }
                    if(retrive.fillAmount <= 0f)
                    {
                        gamestatspanel.SetActive(true);
                        retrivepanel.SetActive(false);
                        
                    }
                }
            }
        }

    }
   public void setround(int rnd)
    {
        Round.text = "R = "+rnd.ToString();
    }
    public void setbirdkilled(bool killed, int index)
    {
        // The current icon may be hidden mid-blink, so it is re-enabled before the chosen icon is
        // recolored.
        birdsremaining.transform.GetChild(gm.birdtoshoot - 1).gameObject.GetComponent<Image>().enabled = true;
        if (killed)
        {
            // These are the same two colors as GameManager's color array, and checkgameover counts
            // icons that match the first.
            birdsremaining.transform.GetChild(index).gameObject.GetComponent<Image>().color = new Color32(81,193,137,187);
        }
        else
        {
            birdsremaining.transform.GetChild(index).gameObject.GetComponent<Image>().color = new Color32(52, 51, 51, 187);
        }
    }
    public void skipVideoaAd()
    {
        // Skipping the ad zeroes the saved score, so a later continue does not carry this score
        // forward.
        ZPlayerPrefs.SetInt("score", 0);
        retrive.fillAmount = 0;
        retrivepanel.SetActive(false);
        gamestatspanel.SetActive(true);
        
    }
    public void shareText()
    {
        // Builds an Android ACTION_SEND intent with plain-text subject and body and starts it from
        // the current Unity activity.
        AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
        AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
        intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));
        intentObject.Call<AndroidJavaObject>("setType", "text/plain");
        intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_SUBJECT"), share_subject);
        intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"), Share_text_body);
        AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");
        currentActivity.Call("startActivity", intentObject);
    }
    private void setHighscoreText()
    {
        if (ZPlayerPrefs.HasKey("highscore"))
        {
            highscore=ZPlayerPrefs.GetInt("highscore");
        }else
        {
            highscore = 0;
            ZPlayerPrefs.SetInt("highscore", highscore);
        }
        Txt_Highscore.text = highscore.ToString();
    }
    private void initsound()
    {
        sm = SoundManager._instance;
        // The preference lives in PlayerPrefs, not ZPlayerPrefs: 1 means on and any other value
        // means off. A missing key defaults to on and stores 1.
        if (PlayerPrefs.HasKey("sound")) 
        {
            int a = PlayerPrefs.GetInt("sound");
           if(a == 1)
            { 
                SoundManager.sound_is_on = true;
                // Child 0 of the sound button is shown only when sound is off.
                SoundButton.transform.GetChild(0).gameObject.SetActive(false);
                sm.ToggleSound();
            }
            else
            { 
                SoundManager.sound_is_on = false;
                SoundButton.transform.GetChild(0).gameObject.SetActive(true);
                sm.ToggleSound();
            }
        }
        else
        {
            PlayerPrefs.SetInt("sound", 1);
            SoundManager.sound_is_on=true;
            sm.ToggleSound();
        }
    }
    public void Btn_Quit()
    {
        Application.Quit();
        Debug.Log("quitting game");
    }

    public void Btn_RateUs()
    {
        Application.OpenURL("market://details?id="+PackageName);
        Debug.Log("opening play store " + PackageName);
    }
    public void Btn_Share()
    {
        shareText();
    }
    
    public void Btn_sound()
    {
        if (SoundManager.sound_is_on)
        {
            SoundManager.sound_is_on = false;
           PlayerPrefs.SetInt("sound",0);
            Debug.Log("sound turned off");
            SoundButton.transform.GetChild(0).gameObject.SetActive(true);
        }
        else
        {
            SoundManager.sound_is_on=true;
            PlayerPrefs.SetInt("sound", 1);
            Debug.Log("sound turned on");
            SoundButton.transform.GetChild(0).gameObject.SetActive(false);
        }
        // The flag and the stored preference are flipped before ToggleSound applies them to the
        // music source.
        sm.ToggleSound();
    }
    public void Btn_PlayGame(int index)
    {
        // Loads asynchronously behind the loading panel and resets the saved run so GameManager
        // starts at round 1.
        StartCoroutine(loadLevel(index));
        loadingpanel.SetActive(true);
        ZPlayerPrefs.SetInt("score",0);
        ZPlayerPrefs.SetInt("round",1);
        ZPlayerPrefs.SetFloat("speed", 10f);
    }
    public void btn_replay()
    {
        ZPlayerPrefs.SetInt("score",0);
        ZPlayerPrefs.SetInt("round", 1);
        ZPlayerPrefs.SetFloat("speed", 10f);
        
        UnityEngine.SceneManagement.SceneManager.LoadScene(UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex);
    }
    IEnumerator loadLevel(int index)
    {
        AsyncOperation async = SceneManager.LoadSceneAsync(index);
        yield return async;
        Debug.Log("Loading complete");
    }

    public void loadscene(int index)
    {
        ZPlayerPrefs.SetInt("score", 0);
        ZPlayerPrefs.SetInt("round", 1);
        ZPlayerPrefs.SetFloat("speed", 10f);
        UnityEngine.SceneManagement.SceneManager.LoadScene(index);
    }
    public void pause()
    {
        // Flips between frozen and normal speed; GameManager.Awake sets it back to 1 on the next
        // scene load.
        if(Time.timeScale != 0)
        {
            Time.timeScale = 0;
        }else
        Time.timeScale = 1f;
    }
    public void watchvideoad()
    {
        google.showVidAd();
    }
    public void showleaderboard()
    {
        google.ShowLeaderboard();
    }
}
