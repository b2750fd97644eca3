/*
 * Drives the game from its menu scene with the host's text commands, such as click, tap, tilt, key
 * and wait, and checks scene objects, saved preferences and captured console output. Every test
 * starts with Begin, which resets the engine, applies any preset preferences and loads scene 0.
 * The helpers then play birds as a player would, stepping time in 0.02 s frames until a condition
 * holds or a time limit fails the test. Tests run one at a time because the engine, input,
 * preferences and purchasing state are static and shared between them.
 */
using System;
using System.IO;
using System.Linq;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test plays the host's scenes from the menu, with the host's own commands.
public class GameTests
{
    /// <summary>
    /// Marker colours for a shot bird and for an escaped bird. Color32 divides each byte by 255, so
    /// 81 becomes about 0.318. Because Color equality is exact here, a marker matches only if its
    /// channels are exactly the same quotients.
    /// </summary>
    static readonly Color Killed = new Color32(81, 193, 137, 187), Escaped = new Color32(52, 51, 51, 187);
    /// <summary>
    /// Holds console output written since the latest Begin. Debug.Log writes to Console, so tests
    /// search this text for ad, score and sharing messages.
    /// </summary>
    StringWriter log;

    static GameTests() { Scenes.Register(); }

    /// <summary>
    /// Order matters. Engine.Reset comes first so that the preferences set in before survive it.
    /// Seed 7 makes UnityEngine.Random repeat its numbers between runs. The log is replaced after
    /// before so it holds only output from loading onward. Scene 0 loads last so the menu reads the
    /// presets, and the closing wait runs one 0.02 s frame.
    /// </summary>
    void Begin(Action before = null)
    {
        Engine.Reset();
        UnityEngine.Random.InitState(7);
        before?.Invoke();
        Console.SetOut(log = new StringWriter());
        Engine.Load(0);
        Do("wait 0.02");
    }

    static void Do(params string[] commands)
    {
        foreach (string c in commands) Program.Do(c);
    }

    static T Find<T>() where T : Object { return Object.FindObjectOfType<T>(); }

    /// <summary>
    /// Only active objects with a birdfly component count, so a bird that has been deactivated
    /// after escaping or being shot drops out.
    /// </summary>
    static GameObject[] Birds() { return Engine.Objects.Where(o => o.activeInHierarchy && o.GetComponent<birdfly>() != null).ToArray(); }

    /// <summary>
    /// Tests use indexes 1 to 10, matching the ten birds of a round.
    /// </summary>
    static Image Marker(int i) { return GameObject.Find("Marker" + i).GetComponent<Image>(); }

    static void Play() { Do("click UIController.Btn_PlayGame 1", "wait 0.02"); }

    /// <summary>
    /// Checks done before each 0.02 s frame and stops once it holds or the time runs out, then
    /// asserts done so a timeout fails the test. A limit of 5 s allows about 250 frames.
    /// </summary>
    static void Until(Func<bool> done, float seconds)
    {
        for (float t = 0; t < seconds && !done(); t += 0.02f) Do("wait 0.02");
        Assert.True(done());
    }

    // Aims as a player does: tilts toward the bird until the aim is on it, then taps.
    static void Shoot()
    {
        Transform aim = Find<gunrotate>().TargetPoint;
        // Waits up to 5 s for a bird to appear before aiming.
        Until(() => Birds().Length > 0, 5);
        // Allows up to 300 tilt steps before the test fails.
        for (int i = 0; i < 300; i++)
        {
            Vector3 d = Birds()[0].transform.position - aim.position;
            // A bird within 0.4 on both x and y counts as under the aim. Only the first bird in
            // Birds is chased, even when several fly.
            if (Math.Abs(d.x) < 0.4f && Math.Abs(d.y) < 0.4f)
            {
                Do("tap");
                return;
            }
            // The vertical offset drives the first tilt value and the negated horizontal offset
            // drives the second, each doubled: a bird 1 to the right and 0.5 above gives tilt 1
            // -2. The invariant format keeps a decimal point whatever the machine's culture.
            Do(FormattableString.Invariant($"tilt {d.y * 2} {-d.x * 2}"));
        }
        Assert.Fail("never on the bird");
    }

    // Taps while no bird is near the aim.
    static void Miss()
    {
        Transform aim = Find<gunrotate>().TargetPoint;
        // Waits up to 2 s until every bird is more than 1.5 from the aim, measured in x and y
        // only. With no bird at all the condition already holds and the tap goes off at once.
        Until(() => Birds().All(b => Vector2.Distance(b.transform.position, aim.position) > 1.5f), 2);
        Do("tap");
    }

    // One bird of the round: shot, or missed three times so that it escapes.
    static void Bird(bool kill)
    {
        GameManager gm = Find<GameManager>();
        // Remembered so the waits below can see the game move on from this bird.
        int before = gm.birdtoshoot;
        // Three misses match the three shots the gun holds in these tests, so the bird escapes.
        if (kill) Shoot();
        else for (int i = 0; i < 3; i++) Miss();
        // Either the bird count moves on or the round ends, as after its tenth bird. The second
        // wait then lets the next bird appear unless the round is over.
        Until(() => gm.birdtoshoot != before || !gm.roundstarted, 5);
        Until(() => Birds().Length > 0 || !gm.roundstarted, 5);
    }

    /// <summary>
    /// Stores a round and a speed, then presses continue, so a game starts there without playing
    /// the earlier rounds. The speeds the tests pass follow 8 + 2 × round, as round 2 reaching 12
    /// shows.
    /// </summary>
    static void Resume(int round, float speed)
    {
        ZPlayerPrefs.SetInt("round", round);
        ZPlayerPrefs.SetFloat("speed", speed);
        Do("click GameManager.continuegame", "wait 0.02");
    }

    static void LoseRound()
    {
        // One kill and nine escapes is fewer than the five kills that win a round, so the game
        // must end within 10 s.
        Bird(true);
        for (int i = 0; i < 9; i++) Bird(false);
        Until(() => Find<GameManager>().Gameover, 10);
    }

    [Fact]
    public void MenuOpensWithStoredSoundAndHighScore()
    {
        Begin();
        // With nothing stored, the menu is expected to save sound as on and create a highscore key
        // that shows 0.
        Assert.Equal(1, PlayerPrefs.GetInt("sound"));
        Assert.True(Find<SoundManager>().GetComponent<AudioSource>().isPlaying);
        Assert.Equal("0", Find<UIController>().Txt_Highscore.text);
        Assert.True(ZPlayerPrefs.HasKey("highscore"));

        // A second Begin in the same test starts from scratch, this time with sound off and a
        // highscore of 7 stored before the menu loads.
        Begin(() =>
        {
            PlayerPrefs.SetInt("sound", 0);
            ZPlayerPrefs.SetInt("highscore", 7);
        });
        UIController ui = Find<UIController>();
        // The sound button's first child is its off mark.
        Assert.True(ui.SoundButton.transform.GetChild(0).gameObject.activeSelf);
        Assert.False(Find<SoundManager>().GetComponent<AudioSource>().isPlaying);
        Assert.Equal("7", ui.Txt_Highscore.text);
    }

    [Fact]
    public void SoundButtonTurnsMusicOffAndOn()
    {
        Begin();
        AudioSource music = Find<SoundManager>().GetComponent<AudioSource>();
        GameObject offMark = Find<UIController>().SoundButton.transform.GetChild(0).gameObject;
        // Each click flips the stored sound flag. Turning it off also disables the music source
        // rather than only stopping it.
        Do("click UIController.Btn_sound");
        Assert.Equal(0, PlayerPrefs.GetInt("sound"));
        Assert.True(offMark.activeSelf);
        Assert.False(music.isPlaying || music.enabled);
        Do("click UIController.Btn_sound");
        Assert.Equal(1, PlayerPrefs.GetInt("sound"));
        Assert.False(offMark.activeSelf);
        Assert.True(music.isPlaying && music.enabled);
    }

    [Fact]
    public void PlayLoadsTheGameAtRoundOne()
    {
        Begin();
        UIController menu = Find<UIController>();
        // Called directly rather than through Do, so the loading panel can be checked before any
        // frame passes. Two frames later scene 1 is active with a fresh run saved.
        menu.Btn_PlayGame(1);
        Assert.True(menu.loadingpanel.activeSelf);
        Do("wait 0.02", "wait 0.02");
        Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
        Assert.Equal((0, 1, 10f), (ZPlayerPrefs.GetInt("score"), ZPlayerPrefs.GetInt("round"), ZPlayerPrefs.GetFloat("speed")));
        Assert.Equal("R = 1", Find<UIController>().Round.text);
    }

    [Fact]
    public void ShopBrowsesGunsAndWraps()
    {
        Begin();
        shop s = Find<shop>();
        // Counts the visible shot icons under shots: three for the starting gun and four for gun
        // 1.
        Func<int> shots = () => s.shots.Cast<Transform>().Count(t => t.gameObject.activeSelf);
        Assert.Equal(3, shots());
        Assert.True(s.selectbtn.activeSelf && s.selected.activeSelf);
        Assert.False(s.coincostbtn.activeSelf || s.lockg.activeSelf);
        Do("click shop.next");
        Assert.True(s.products[1].gameObject.activeSelf);
        Assert.Equal(4, shots());
        Assert.Equal("30", s.guncost.text);
        Assert.True(s.lockg.activeSelf && s.buybtn.activeSelf && s.coincostbtn.activeSelf);
        // From product 1, two steps back go to 0 and then wrap to 4, whose page hides both the
        // shots and the price.
        Do("click shop.prev", "click shop.prev");
        Assert.True(s.products[4].gameObject.activeSelf);
        Assert.False(s.shots.gameObject.activeSelf || s.guncost.transform.parent.gameObject.activeSelf);
    }

    [Fact]
    public void UnlockGunWithCoins()
    {
        Begin();
        shop s = Find<shop>();
        Do("click shop.next", "click shop.unlockgun");
        Assert.Equal("Not enough coins", s.notifytext.text);
        Assert.True(s.lockg.activeSelf);
        // Gun 1 costs 30, so 50 coins leave 20 after unlocking.
        ZPlayerPrefs.SetInt("coins", 50);
        Do("click shop.unlockgun");
        Assert.Equal("gun unlocked successfully", s.notifytext.text);
        Assert.Equal((1, 20), (ZPlayerPrefs.GetInt("gun_1"), ZPlayerPrefs.GetInt("coins")));
        Assert.Equal("20", s.coinT.text);
        Assert.False(s.lockg.activeSelf);
    }

    [Fact]
    public void SelectedGunIsUsedInTheGame()
    {
        // gun_1 is preset as unlocked so it can be selected without buying it.
        Begin(() => ZPlayerPrefs.SetInt("gun_1", 1));
        Do("click shop.next", "click shop.selectgun");
        Assert.Equal(1, ZPlayerPrefs.GetInt("selectedgun"));
        Play();
        gunrotate gun = Find<gunrotate>();
        // The game scene is expected to use the gun object named Gun1, with its four shots.
        Assert.Equal("Gun1", gun.name);
        Assert.Equal(4, gun.shots);
    }

    [Fact]
    public void BuyingWithMoneyNeedsAPaidPurchase()
    {
        Begin();
        shop s = Find<shop>();
        // Two nexts reach product 2, which is bought with money. The purchasing stub declines
        // until TestApproves is set.
        Do("click shop.next", "click shop.next", "click shop.buyitem");
        Assert.Equal("there was a problem, try again", s.notifytext.text);
        Assert.False(ZPlayerPrefs.HasKey("gun_2"));
        Assert.True(s.lockg.activeSelf);

        UnityPurchasing.TestApproves = true;
        Do("click shop.buyitem");
        Assert.Equal("purchase successful !", s.notifytext.text);
        Assert.Equal(1, ZPlayerPrefs.GetInt("gun_2"));
        Assert.False(s.lockg.activeSelf);
        // After every PlayerPrefs key is deleted and the menu reloads, gun_2 is still expected to
        // read 1. The stub product keeps hasReceipt until UnityPurchasing.Reset.
        PlayerPrefs.DeleteAll();
        Do("click UIController.loadscene 0", "wait 0.02");
        Assert.Equal(1, ZPlayerPrefs.GetInt("gun_2"));
    }

    [Fact]
    public void GameStartResumesTheSavedRunAndFliesOneBird()
    {
        Begin();
        Play();
        GameManager gm = Find<GameManager>();
        // The run is set on these objects and saved by setHighscore. Continue is then pressed and
        // GameManager is found again, so the checks read a restored run.
        gm.round = 3;
        gm.score = 20;
        gm.birdspeed = 14f;
        gm.setHighscore();
        Do("click GameManager.continuegame", "wait 0.02");
        gm = Find<GameManager>();
        gm.escaperound = 100; // the bird keeps flying while the blink is timed
        Assert.Equal((3, 20, 14f), (gm.round, gm.score, gm.birdspeed));
        Assert.Equal("R = 3", Find<UIController>().Round.text);
        gunrotate gun = Find<gunrotate>();
        Assert.Equal(3, gun.shotsremaining.transform.Cast<Transform>().Count(t => t.gameObject.activeSelf));

        Transform bird = Assert.Single(Birds()).transform;
        Transform[] points = GameObject.Find("birdMovePositions").transform.Cast<Transform>().ToArray();
        Func<Transform> at = () => points.FirstOrDefault(p => Vector3.Distance(p.position, bird.position) < 0.01f);
        // The bird should reach one move point and then a different one, each within 2 s.
        Until(() => at() != null, 2);
        Transform first = at();
        Until(() => at() != null && at() != first, 2);

        Image marker = Marker(1);
        bool shown = marker.enabled;
        // Waits for one toggle of marker 1 so that counting starts on an edge. The next toggle
        // must come after 24 to 27 frames, about 0.5 s.
        Until(() => marker.enabled != shown, 1);
        int frames = 0;
        for (shown = marker.enabled; marker.enabled == shown && frames < 100; frames++) Do("wait 0.02");
        Assert.InRange(frames, 24, 27);

        Assert.True(gun.tutorialpanel.activeSelf);
        // A tap at screen point 960, 100 closes the tutorial.
        Do("tap 960 100");
        Assert.False(gun.tutorialpanel.activeSelf);
    }

    [Fact]
    public void TiltAimsAndResetCentresTheAim()
    {
        Begin();
        Play();
        Transform aim = Find<gunrotate>().TargetPoint;
        // tilt 3 -3 must move the aim above 0.5 in both x and y, and the two resets together bring
        // it back to the origin.
        Do("tilt 3 -3");
        Assert.True(aim.position.x > 0.5f && aim.position.y > 0.5f);
        Do("click camControl.resetcamera", "click gunselector.resetgun");
        Assert.True(Vector3.Distance(aim.position, Vector3.zero) < 0.01f);
    }

    [Fact]
    public void ShotBirdScoresAndTheNextComes()
    {
        Begin();
        Play();
        GameManager gm = Find<GameManager>();
        gunrotate gun = Find<gunrotate>();
        // This first tap leaves all three shots, so it only closes the tutorial.
        Do("tap 960 100");
        Assert.Equal(3, gun.shots);
        // A kill scores 1, colours marker 1, spends a shot and removes the bird. Within 3 s the
        // next bird comes and the shots refill to 3.
        Shoot();
        Assert.Equal(1, gm.score);
        Assert.Equal(Killed, Marker(1).color);
        Assert.Equal(2, gun.shots);
        Assert.Empty(Birds());
        Until(() => Birds().Length == 1, 3);
        Assert.Equal(3, gun.shots);
    }

    [Fact]
    public void MissedBirdEscapes()
    {
        Begin();
        Play();
        gunrotate gun = Find<gunrotate>();
        GameObject bird = Birds()[0];
        // Three misses use every shot and set escapebird. The bird then flies to excapepos and
        // deactivates, marker 1 takes the escaped colour, and a new bird comes with full shots.
        for (int i = 0; i < 3; i++) Miss();
        Assert.True(gun.escapebird);
        Until(() => !bird.activeSelf, 5);
        Assert.True(Vector3.Distance(bird.transform.position, GameObject.Find("excapepos").transform.position) < 0.01f);
        Assert.Equal(Escaped, Marker(1).color);
        Assert.Single(Birds());
        Assert.Equal(3, gun.shots);
    }

    [Fact]
    public void RoundIsWonWithFiveKillsAndLostWithFewer()
    {
        Begin();
        Play();
        GameManager gm = Find<GameManager>();
        // Even values of i kill, so five of the ten birds are shot, just enough to win round 1.
        for (int i = 0; i < 10; i++) Bird(i % 2 == 0);
        Until(() => gm.roundpanel.activeSelf, 10);
        Assert.Equal("ROUND \n2", gm.roundtext.text);
        Until(() => gm.roundstarted, 2);
        Assert.Equal("R = 2", Find<UIController>().Round.text);
        // Round 2 raises bird speed from 10 to 12 and sets escaperound to 8.
        Assert.Equal((12f, 8f), (gm.birdspeed, gm.escaperound));
        Assert.All(Enumerable.Range(1, 10), i => Assert.Equal(Color.white, Marker(i).color));

        // The second game starts with 10 coins and earns 4 more, so 14 must be saved at game over.
        // A highscore of one kill and a saved run of score 1, round 1, speed 10 must be saved too.
        Begin(() => ZPlayerPrefs.SetInt("coins", 10));
        Play();
        gm = Find<GameManager>();
        gm.UpdateCoins(4);
        Bird(true);
        for (int i = 0; i < 9; i++) Bird(false);
        Until(() => gm.notifygover.activeSelf, 10);
        Until(() => gm.GameOverPanel.activeSelf, 3);
        Assert.Equal(1, ZPlayerPrefs.GetInt("highscore"));
        Assert.Contains("Update Score Success", log.ToString());
        Assert.Equal(14, ZPlayerPrefs.GetInt("coins"));
        Assert.Equal((1, 1, 10f), (ZPlayerPrefs.GetInt("score"), ZPlayerPrefs.GetInt("round"), ZPlayerPrefs.GetFloat("speed")));
    }

    [Fact]
    public void LaterRoundsBringMoreBirdsAndCoinBirds()
    {
        Begin();
        Play();
        // Round 8 flies two birds at once, and round 18 flies three.
        Resume(8, 24);
        Assert.Equal(2, Birds().Length);
        Resume(18, 44);
        Assert.Equal(3, Birds().Length);

        Resume(4, 16);
        // Ten kills win round 4. Round 5 should then bring a coin bird, either still flagged on
        // the spawner or already out as the bird named gold.
        for (int i = 0; i < 10; i++) Bird(true);
        Until(() => Find<GameManager>().round == 5 && Find<GameManager>().roundstarted, 10);
        Assert.True(Find<spawnBird>().coin || Birds()[0].name == "gold"); // drawing the gold bird clears the flag
        Do("tap 960 100"); // round 4 ended on a shot before its touch ended, so the gun takes one more touch before it fires
        // Up to ten more kills until the first bird is the gold one; shooting it earns one coin.
        for (int i = 0; i < 10 && Birds()[0].name != "gold"; i++) Bird(true);
        Assert.Equal("gold", Birds()[0].name);
        Shoot();
        Assert.Equal(1, Find<GameManager>().coin);
    }

    [Fact]
    public void GameOverOffersAVideoToContinue()
    {
        Begin();
        Play();
        LoseRound();
        UIController ui = Find<UIController>();
        // The retry offer appears within 0.1 s and its fill is near half after 2.6 s. By 5.2 s it
        // has given way to the stats panel.
        Do("wait 0.1");
        Assert.True(ui.retrivepanel.activeSelf);
        Do("wait 2.5");
        Assert.InRange(ui.retrive.fillAmount, 0.4f, 0.6f);
        Do("wait 2.6");
        Assert.True(ui.gamestatspanel.activeSelf);
        Assert.False(ui.retrivepanel.activeSelf);

        // Watching the video is expected to log a rewarded video and continue the run at score 1,
        // round 1.
        Do("click UIController.watchvideoad", "wait 0.02");
        GameManager gm = Find<GameManager>();
        Assert.Contains("rewarded video shown", log.ToString());
        Assert.Equal((1, 1, false), (gm.score, gm.round, gm.Gameover));

        LoseRound();
        // Skipping instead saves a score of 0 and shows the stats.
        Do("click UIController.skipVideoaAd", "wait 0.1");
        Assert.Equal(0, ZPlayerPrefs.GetInt("score"));
        Assert.True(Find<UIController>().gamestatspanel.activeSelf);
        Assert.False(Find<UIController>().retrivepanel.activeSelf);
    }

    [Fact]
    public void InterstitialShowsWhenNoVideoLoads()
    {
        foreach (bool noads in new[] { false, true })
        {
            Begin(() =>
            {
                // Rewarded videos fail to load in both passes, and the second pass also has noads
                // stored.
                RewardBasedVideoAd.FailToLoad = true;
                if (noads) ZPlayerPrefs.SetInt("noads", 1);
            });
            Play();
            LoseRound();
            UIController ui = Find<UIController>();
            // Three presses per attempt. With no video loaded, the offer is expected to close into
            // the stats panel.
            Do("click UIController.watchvideoad", "click UIController.watchvideoad", "click UIController.watchvideoad");
            Assert.True(ui.gamestatspanel.activeSelf);
            Assert.False(ui.retrivepanel.activeSelf);
            Assert.Equal(!noads, log.ToString().Contains("interstitial ad shown"));
            // A closed interstitial loads the next one.
            Do("click UIController.watchvideoad", "click UIController.watchvideoad", "click UIController.watchvideoad");
            // Split gives one more piece than there are matches. So 3 means two interstitials, one
            // per batch of presses, and 1 means none.
            Assert.Equal(noads ? 1 : 3, log.ToString().Split("interstitial ad shown").Length);
        }
    }

    [Fact]
    public void ReplayRestartsAndMenuShowsHighScore()
    {
        Begin(() => ZPlayerPrefs.SetInt("highscore", 5));
        Play();
        ZPlayerPrefs.SetInt("score", 9);
        ZPlayerPrefs.SetInt("round", 3);
        // Replay is expected to drop the saved round 3 and score 9 and start at round 1 with score
        // 0.
        Do("click UIController.btn_replay", "wait 0.02");
        GameManager gm = Find<GameManager>();
        Assert.Equal((1, 0), (gm.round, gm.score));
        Do("click UIController.loadscene 0", "wait 0.02");
        Assert.Equal(0, SceneManager.GetActiveScene().buildIndex);
        Assert.Equal("5", Find<UIController>().Txt_Highscore.text);
        // Length 2 means the banner loaded exactly once across both scenes.
        Assert.Equal(2, log.ToString().Split("banner ad loaded").Length);
    }

    [Fact]
    public void PauseHoldsTheGameAndEscapeAsksToQuit()
    {
        Begin();
        Play();
        gunrotate gun = Find<gunrotate>();
        Transform bird = Birds()[0].transform;
        Do("click UIController.pause");
        Vector3 at = bird.position;
        // While paused, a second passes and a tap is made, yet the bird stays put and no shot is
        // spent.
        Do("wait 1", "tap");
        Assert.Equal(at, bird.position);
        Assert.Equal(3, gun.shots);
        Do("click UIController.pause", "wait 0.1");
        Assert.NotEqual(at, bird.position);
        Do("key Escape");
        Assert.True(Find<UIController>().QuitGamePanel.activeSelf);
    }

    [Fact]
    public void ShareAndRateNameTheGame()
    {
        Begin(() => ZPlayerPrefs.SetInt("highscore", 12));
        Do("click UIController.Btn_Share", "click UIController.Btn_RateUs");
        string text = log.ToString();
        // The Java stubs log each call with its recorded arguments, and GetStatic for a string
        // yields the class and field name. That is why the action reads
        // android.content.Intent.ACTION_SEND.
        Assert.Contains("startActivity(android.content.Intent { setAction(android.content.Intent.ACTION_SEND); setType(text/plain);", text);
        Assert.Contains("My best score is 12 can you beat my score ? download now !\n https://play.google.com/store/apps/details?id=com.example.birdhunt", text);
        Assert.Contains("market://details?id=com.example.birdhunt", text);
    }

    [Fact]
    public void LeaderboardShowsScoreAndAchievementPaysOnce()
    {
        Begin();
        Play();
        GameManager gm = Find<GameManager>();
        // setHighscore after UpdateScore(9) is expected to post 9, which the leaderboard then logs
        // as its best score.
        gm.UpdateScore(9);
        gm.setHighscore();
        Do("click UIController.showleaderboard");
        Assert.Contains("best score 9", log.ToString());
        Do("click googlemanager.unlockAchievement first_kill");
        Assert.Equal(5, gm.coin);
        // A second unlock of the same achievement pays nothing more, leaving 5 coins.
        Do("click googlemanager.unlockAchievement first_kill");
        Assert.Equal(5, gm.coin);
    }
}
