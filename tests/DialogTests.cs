/*
 * Exercises the main menu, the level start screen and the in-game dialogs and timers by building
 * each scene with Scene, stepping frames and clicking buttons at their screen x. Scene.New sends
 * console output to Scene.log, and the stubbed ad, Android and vibration calls reach that output
 * through Debug.Log, so a test proves a platform call happened by finding its text in the log.
 * Most tests start a fresh scene, and some reset shared static flags by hand before acting.
 */
using UnityEngine;
using Xunit;

public class DialogTests
{
    [Fact]
    public void MainMenuButtonsAndAndroidEscape()
    {
        // Builds the main menu. The play, more and exit buttons sit at screen x 0, 2 and 4, so
        // each Scene.Click at a button's x hits only that button.
        MainMenuButtonScript Menu(bool android)
        {
            Scene.New(0);
            if (android) Host.Android();
            MainMenuButtonScript m = Scene.Add<MainMenuButtonScript>("Main Camera");
            m.gameObject.AddComponent<Camera>();
            m.aSource = m.gameObject.AddComponent<AudioSource>();
            m.buttonClick = new AudioClip();
            foreach (GameObject b in new[] { m.playButton, m.moreButton, m.exitButton }) Scene.Button(b, b == m.playButton ? 0 : b == m.moreButton ? 2 : 4).AddComponent<SpriteRenderer>();
            Host.Frames(1);
            return m;
        }
        MainMenuButtonScript menu = Menu(false);
        // The ad networks load on the first frame even when the platform is not Android.
        Assert.Contains("AdNetworkID_Android.LoadAdNetworks()", Scene.log.ToString());
        Scene.Click(menu.moreButton);
        Scene.Click(menu.exitButton);
        Assert.Contains("AdNetwork.moreAppsLink()", Scene.log.ToString());
        Assert.Contains("AdNetwork.SendFeedbackMail()", Scene.log.ToString());
        // A button click plays the menu's click clip through its AudioSource.
        Assert.Same(menu.buttonClick, menu.aSource.played);
        Scene.Click(menu.playButton);
        // Play turns the button gray at once, white again two frames later, and level 2 is loaded
        // three frames after that.
        Assert.Equal(Color.gray, menu.playButton.GetComponent<SpriteRenderer>().color);
        Host.Frames(2);
        Assert.Equal(Color.white, menu.playButton.GetComponent<SpriteRenderer>().color);
        Host.Frames(3);
        Assert.Equal(2, Application.loadedLevel);

        // On Android the exit dialog is built at start, and releasing Escape shows an interstitial
        // and then the exit dialog.
        Menu(true);
        Assert.Contains("CreateExitDialog()", Scene.log.ToString());
        Host.KeyUp(KeyCode.Escape);
        Host.Frames(1);
        Assert.Contains("AdMob.showInterstitial()", Scene.log.ToString());
        Assert.Contains("ShowExitDialog()", Scene.log.ToString());
    }

    [Fact]
    public void LevelStartScreenThenPlay()
    {
        GameDialogs d = Scene.Dialogs(3);
        TimeController t = Scene.Timer(d);
        GameObject paused = Scene.Button(new GameObject("Paused"), 2);
        LevelStart start = Scene.Add<LevelStart>("start");
        GameObject play = Scene.Button(new GameObject("play"), 0);
        Scene.Hide(start.StartScreen, d.racepad, d.btn_Punch, d.btn_Sniper);
        // The radar is switched off first, so finding it enabled after the click proves that Play
        // turned it on.
        d.fighter.GetComponent<RadarSystem>().enabled = false;
        Host.Frames(1);
        Assert.True(start.StartScreen.activeSelf);
        // Until Play is clicked, neither the level timer nor the pause button's collider is
        // active.
        Assert.False(t.enabled || paused.GetComponent<BoxCollider>().enabled);
        Scene.Click(play);
        Assert.False(d.MD.activeSelf || d.btn_Sniper.activeSelf);
        Assert.True(t.enabled && paused.GetComponent<BoxCollider>().enabled && d.fighter.GetComponent<RadarSystem>().enabled);
        Assert.True(d.racepad.activeSelf && d.btn_Punch.activeSelf);
    }

    [Fact]
    public void PauseHidesControlsAndResumeRestoresThem()
    {
        GameDialogs d = Scene.Dialogs(8);
        TimeController t = Scene.Timer(d);
        // The pause button sits at x 0 and the resume button at x 2.
        Scene.Button(t.buttonPaused, 0);
        GameObject resume = Scene.Button(new GameObject("Button_resume"), 2);
        Scene.Hide(d.paused, d.allBG);
        Host.Frames(1);
        Scene.Click(t.buttonPaused);
        Assert.True(d.paused.activeSelf && d.allBG.activeSelf && TimeController.isGamePaused);
        Assert.False(d.racepad.activeSelf || d.btn_Punch.activeSelf || d.gearpad.activeSelf || d.fighter.GetComponent<RadarSystem>().enabled);
        // Pausing stops scaled time and mutes all audio, and resuming sets both back to 1.
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(0, AudioListener.volume);
        Scene.Click(resume);
        Assert.False(d.paused.activeSelf || d.allBG.activeSelf || TimeController.isGamePaused);
        Assert.True(d.racepad.activeSelf && d.btn_Punch.activeSelf && d.gearpad.activeSelf && d.fighter.GetComponent<RadarSystem>().enabled);
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(1, AudioListener.volume);
        // Calling Btn_Resume directly after a pause restores the volume just as the resume button
        // does.
        Scene.Click(t.buttonPaused);
        d.Btn_Resume();
        Assert.Equal(1, AudioListener.volume);
    }

    [Fact]
    public void ResultDialogsShowTheirDialogAndSuccessPays()
    {
        // Pairs each result call with the dialog that it must open. Every case builds a fresh
        // level 7 scene.
        var cases = new (System.Action<GameDialogs> call, System.Func<GameDialogs, GameObject> dialog)[] {
            (d => d.Dia_Failed(), d => d.failed), (d => d.Dia_GameOver(), d => d.gameover),
            (d => d.Dia_TimesUp(), d => d.timesup), (d => d.Dia_Success(), d => d.success) };
        foreach (var c in cases)
        {
            GameDialogs d = Scene.Dialogs(7);
            // The pause object is a child of "controllers", and each result dialog must hide it.
            GameObject pause = Scene.At(new GameObject("pause"), 0, 0, 0, new GameObject("controllers"));
            Scene.Hide(c.dialog(d), d.allBG);
            Host.Frames(1);
            c.call(d);
            Assert.True(c.dialog(d).activeSelf && d.allBG.activeSelf);
            Assert.False(d.racepad.activeSelf || d.btn_Sniper.activeSelf || pause.activeSelf);
            Assert.Contains("AdMob.showInterstitial()", Scene.log.ToString());
        }
        // Checked after the loop; Dia_Success runs last, and these values are the pay the test
        // expects from it on level 7.
        Assert.Equal(100, PlayerPrefs.GetInt("myCash"));
        Assert.Equal(6, PlayerPrefs.GetInt("LevelOpen"));
    }

    [Fact]
    public void DialogButtonsLoadTheirScenes()
    {
        // Receives each level index that the scene load hands to Host.build.
        int loaded = -1;
        GameDialogs Level7()
        {
            GameDialogs d = Scene.Dialogs(7);
            Host.build = n => loaded = n;
            Host.Frames(1);
            return d;
        }
        // Clicking a button found by its name loads a scene: restart loads level 7 again, main and
        // home load 0, and next loads 8. Each click also clears gunCanSelectable.
        foreach ((string name, int level) in new[] { ("Button_restart", 7), ("Button_main", 0), ("Button_next", 8), ("home", 0) })
        {
            Level7();
            playerControll.gunCanSelectable = true;
            Scene.Click(Scene.Button(new GameObject(name), 0));
            Assert.Equal(level, loaded);
            Assert.False(playerControll.gunCanSelectable);
        }
        // Called directly, Btn_Next loads 2 rather than 8. Only Btn_Restart shows the loading
        // screen, each call sets the volume back to 1, and the load is checked one frame later.
        foreach ((System.Action<GameDialogs> call, int level) in new (System.Action<GameDialogs>, int)[] { (d => d.Btn_Main(), 0), (d => d.Btn_Restart(), 7), (d => d.Btn_Next(), 2) })
        {
            GameDialogs d = Level7();
            Scene.Hide(d.loading);
            playerControll.gunCanSelectable = true;
            AudioListener.volume = 0;
            call(d);
            Assert.Equal(level == 7, d.loading.activeSelf);
            Assert.False(playerControll.gunCanSelectable);
            Assert.Equal(1, AudioListener.volume);
            Host.Frames(1);
            Assert.Equal(level, loaded);
        }
    }

    [Fact]
    public void RefillDialogStopsTimeUntilRefill()
    {
        // On level 4, Dia_refill(true) opens the refill dialog and stops time. The refill button
        // closes it, restores time, sets refillChecker and clears HealthBar.gamepaused.
        GameDialogs d = Scene.Dialogs(4);
        GameObject refill = Scene.Button(new GameObject("Button_refill"), 0);
        Host.Frames(1);
        d.refill.SetActive(false);
        d.Dia_refill(true);
        Assert.True(d.refill.activeSelf);
        Assert.Equal(0, Time.timeScale);
        Scene.Click(refill);
        Assert.False(d.refill.activeSelf);
        Assert.Equal(1, Time.timeScale);
        Assert.True(GameDialogs.refillChecker);
        Assert.False(HealthBar.gamepaused);
    }

    [Fact]
    public void GunOnItsSceneIsPickedAndElsewhereLocked()
    {
        // Places the three gun buttons at x 0, 2 and 4, shares one exit dialog between the dialogs
        // and the timer, and clicks the first gun after one frame.
        TimeController Shop(int level)
        {
            GameDialogs d = Scene.Dialogs(level);
            TimeController t = Scene.Timer(d);
            d.btn_gun1 = Scene.Button(t.btn_gun1, 0);
            d.btn_gun2 = Scene.Button(t.btn_gun2, 2);
            d.btn_gun3 = Scene.Button(t.btn_gun3, 4);
            Scene.Hide(t.Dia_exit);
            d.Dia_exit = t.Dia_exit;
            Host.Frames(1);
            Scene.Click(t.btn_gun1);
            return t;
        }
        bool Colliders(TimeController t) { return t.btn_gun1.GetComponent<BoxCollider>().enabled || t.btn_gun2.GetComponent<BoxCollider>().enabled || t.btn_gun3.GetComponent<BoxCollider>().enabled; }
        // On level 4 the first gun is picked. All gun colliders turn off, and the exit dialog
        // stays closed.
        TimeController picked = Shop(4);
        Assert.Equal(1, TimeController.gunSelected);
        Assert.False(Colliders(picked) || picked.Dia_exit.activeSelf);

        // On level 5 the gun is locked: nothing is selected, its level note is shown, time stops
        // and the exit dialog opens.
        TimeController locked = Shop(5);
        Assert.Equal(0, TimeController.gunSelected);
        Assert.False(Colliders(locked));
        Assert.Equal("Used at the Level 2.", locked.aboutGun.text);
        Assert.Equal(0, Time.timeScale);
        Assert.True(locked.Dia_exit.activeSelf);
        // Button_Exit at x 6 closes the dialog. The gun colliders stay off right away, and guns 1
        // and 3 are clickable again within ten frames.
        Scene.Click(Scene.Button(new GameObject("Button_Exit"), 6));
        Assert.False(locked.Dia_exit.activeSelf || Colliders(locked));
        Host.Frames(10);
        Assert.True(locked.btn_gun1.GetComponent<BoxCollider>().enabled && locked.btn_gun3.GetComponent<BoxCollider>().enabled);
    }

    [Fact]
    public void LevelTimerCountsDownAndFailsOnceAndPoliceTimerRuns()
    {
        // Level 2 has a 100-unit level timer and a 15-unit police timer.
        GameDialogs d = Scene.Dialogs(2);
        TimeController t = Scene.Timer(d);
        enemyDetector.isPoliceActivated = false;
        // With the police off, a frame with 0.5 as its step shows 99/100, and the police timer
        // stays at 15.
        Host.Frames(1, 0.5f);
        Assert.Equal("99/100", t.timeTM.text);
        Assert.Equal("15 / 15", t.policeTime.text);
        enemyDetector.isPoliceActivated = true;
        // With the police on, a frame with 2 as its step lowers both timers by 2.
        Host.Frames(1, 2);
        Assert.Equal("97/100", t.timeTM.text);
        Assert.Equal("13 / 15", t.policeTime.text);
        d.failed.SetActive(false);
        // At 99.5 elapsed the failed dialog is still closed, and one more unit (100.5) opens it
        // and stops time.
        Host.Frames(1, 97);
        Assert.False(d.failed.activeSelf);
        Host.Frames(1, 1);
        Assert.True(d.failed.activeSelf);
        Assert.Equal(0, Time.timeScale);
        d.failed.SetActive(false);
        Time.timeScale = 1;
        // Once closed and with time restored, the failed dialog does not open again, so failing
        // happens only once.
        Host.Frames(1);
        Assert.False(d.failed.activeSelf);
    }
}
