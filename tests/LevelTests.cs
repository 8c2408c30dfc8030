/*
 * Plays the level screen and its maps: each test starts from Game.Home or Game.Map, drives play
 * with Host commands and timed waits, then checks GameCt statics, Time.timeScale, saved map
 * progress, the active panels on the current ManagerScript and the game's log. Game-over checks
 * share one helper, and the extra-life tests turn on whether the rewarded video was marked ready
 * before the death.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class LevelTests
{
    static ManagerScript Manager => Game.Manager;

    /// <summary>
    /// True only while all five touch controls are active; the pause, game-over and revive tests
    /// expect them hidden or shown together.
    /// </summary>
    static bool ControlsShown => Manager.joystick.activeSelf && Manager.bttattack.activeSelf && Manager.bttjump.activeSelf
        && Manager.bttbom.activeSelf && Manager.buttonPause.activeSelf;

    [Fact]
    public void SelectMapOpensMapOneAndKeepsALockedMapShut()
    {
        Game.Home();
        // Home clears PlayerPrefs, so map 2 is still locked and clicking it leaves the Level scene
        // open, while map 1 loads.
        Game.Do("click Play", "click SelectMap 2");
        Assert.Equal("Level", Engine.SceneName);

        Game.Do("click SelectMap 1");
        Assert.Equal(("map1", 1), (Engine.SceneName, GameCt.level));
    }

    [Fact]
    public void LevelStartShowsTheMissionForFourSecondsThenTheTimerCountsFrom180()
    {
        Game.Home();
        GameCt.numbulletaka = 5;

        // At 3.9 seconds the mission is still up, the level paused, the timer at 180 and the aka
        // rounds reset from 5 to 0.
        Assert.EndsWith("open: mission", Game.Do("click Play", "click SelectMap 1", "wait 3.9"));
        Assert.Equal((true, 180, 0), (GameCt.pause, GameCt.giay, GameCt.numbulletaka));

        // By 4.1 seconds the panel is gone and the timer reads 179; two more seconds bring it only
        // to 178.
        Game.Do("wait 0.2");
        Assert.False(Manager.mission.activeSelf || GameCt.pause);
        Assert.Equal(179, GameCt.giay);
        Game.Do("wait 2");
        Assert.Equal(178, GameCt.giay);
    }

    static void AssertGameOver()
    {
        // Game over must be the last panel reported, with controls hidden, time stopped and no ad
        // button, since Game.Home marks the video not ready.
        Assert.EndsWith("open: Gover", Host.Status());
        Assert.False(ControlsShown);
        Assert.Equal(0, Time.timeScale);
        Assert.False(Manager.btunityads.activeInHierarchy);
        Assert.Contains("[audio] gameOverSound", Game.Log);
        Assert.Contains("[java] com.zenvero.pewnoy.CMD.onGameOver", Game.Log);
    }

    [Fact]
    public void GameOverWhenTheTimerRunsOut()
    {
        Game.Map();
        GameCt.giay = 1;
        // Frames of 0.02 seconds, at most 100, run until the timer hits zero, so the panel timing
        // below counts from that tick: absent at 0.9 seconds, shown by 1.1.
        for (int frame = 0; frame < 100 && GameCt.giay > 0; frame++) Game.Do("wait 0.02");

        Game.Do("wait 0.9");
        Assert.False(Manager.Gover.activeSelf);
        Game.Do("wait 0.2");
        AssertGameOver();
    }

    [Fact]
    public void GameOverWhenHealthReachesZero()
    {
        Game.Map();
        GameCt.heathplayer = 0;

        Game.Do("wait 1.1");

        AssertGameOver();
        Assert.False(GameCt.sttplayer);
    }

    [Fact]
    public void PauseByButtonAndByEscapeStopsTheLevelAndResumeGoesOn()
    {
        Game.Map();

        Assert.EndsWith("open: Pause", Game.Do("click GetButtonPause", "wait 3"));
        // Three paused seconds leave the timer at 179, its value when Map returned, while
        // timeScale is 0.
        Assert.Equal((0f, true, 179), (Time.timeScale, GameCt.pause, GameCt.giay));
        Assert.False(ControlsShown);

        Game.Do("click Resume");
        Assert.Equal((1f, false), (Time.timeScale, GameCt.pause));
        Assert.True(ControlsShown);
        Assert.False(Manager.Pause.activeSelf);

        Assert.EndsWith("open: Pause", Game.Do("key Escape"));
    }

    [Fact]
    public void ExitGameOpensTheExitPromptOverThePause()
    {
        Game.Map();

        // The level's prompt is popExit, unlike the home menu's popexit; Resume closes it.
        Assert.EndsWith("open: popExit", Game.Do("key Escape", "click ExitGame"));
        Assert.Contains("[java] com.zenvero.pewnoy.CMD.onExit", Game.Log);
        Game.Do("click Resume");
        Assert.False(Manager.popExit.activeSelf);
    }

    [Fact]
    public void HomeGoesBackToTheMapSelectWithTheRunReset()
    {
        Game.Map();
        GameCt.numbom = 3;
        GameCt.numbulletfire = 4;

        Game.Do("click GetButtonPause", "click Home");

        Assert.Equal("Level", Engine.SceneName);
        // Home returns to the map select with bombs back at 15, fire rounds at 0, the timer at 180
        // and timeScale back to 1 after the pause.
        Assert.Equal((15, 0, 180, 1f), (GameCt.numbom, GameCt.numbulletfire, GameCt.giay, Time.timeScale));
    }

    [Fact]
    public void ReStartLoadsTheSameMapAgain()
    {
        Game.Map(2);
        // Kept so NotSame can show ReStart loaded a new scene rather than reusing the old manager.
        ManagerScript before = Manager;
        GameCt.numbulletaka = 4;

        Game.Do("click GetButtonPause", "click ReStart", "wait 0.1");

        Assert.Equal("map2", Engine.SceneName);
        Assert.NotSame(before, Manager);
        Assert.Equal((0, 180), (GameCt.numbulletaka, GameCt.giay));
        Assert.True(Manager.mission.activeSelf);
    }

    [Fact]
    public void WalkingToTheWinMarkerWinsAndNextLevelKeepsTheAmmo()
    {
        Game.Map();
        GameCt.aka = GameCt.attackak = true;
        GameCt.shortgun = false;
        GameCt.numbulletaka = 7;
        GameCt.score = 40;

        // Holding the stick right for 14 seconds reaches the win marker; winning map 1 saves
        // progress 2 and swaps the aka back to the short gun.
        Assert.EndsWith("open: victory", Game.Do("stick 90", "wait 14"));
        Assert.Equal(2, PlayerPrefs.GetInt(GameCt.strMap));
        Assert.True(GameCt.shortgun);
        Assert.False(GameCt.aka || GameCt.attackak || Manager.bulletCanvas.activeSelf);
        Assert.Contains("[audio] winSound", Game.Log);

        Game.Do("click NextLevel", "wait 0.1");
        Assert.Equal(("map2", 2, 7), (Engine.SceneName, GameCt.level, GameCt.numbulletaka));
        // The 40 points reach the total both in GameCt and in the saved strtotalscore; the last
        // steps show map 2 now opens from the map select.
        Assert.Equal((40, 40), (GameCt.totalscore, PlayerPrefs.GetInt("strtotalscore")));

        Game.Do("wait 4", "click GetButtonPause", "click Home", "click SelectMap 2");
        Assert.Equal("map2", Engine.SceneName);
    }

    [Fact]
    public void WinningAnEarlierMapKeepsTheHigherProgress()
    {
        Game.Map(3);
        PlayerPrefs.SetInt(GameCt.strMap, 5);
        // Setting victory skips the walk; progress 5 stays because winning map 3 does not lower a
        // higher saved value.
        GameCt.victory = true;

        Assert.EndsWith("open: victory", Game.Do("wait 2.1"));
        Assert.Equal(5, PlayerPrefs.GetInt(GameCt.strMap));
    }

    [Fact]
    public void NextLevelFromMapTenGoesHome()
    {
        Game.Map(10);
        GameCt.victory = true;

        Game.Do("wait 2.1", "click NextLevel");

        Assert.Equal("Home", Engine.SceneName);
    }

    [Fact]
    public void AWatchedVideoBringsThePlayerBack()
    {
        Game.Map();
        Advertisement.SetReadyForTest("rewardedVideo", true);
        GameCt.heathplayer = 0;
        Game.Do("wait 1.1");
        // With the video ready the game-over panel offers the ad button; after the reward the
        // player is at full health and can walk off from the start.
        Assert.True(Manager.btunityads.activeInHierarchy);

        Game.Do("click ButtonUnityAds", "wait 1", "stick 90", "wait 1");

        Assert.Contains("[ads] rewardedVideo shown", Game.Log);
        Assert.Equal((100, true, false, false), (GameCt.heathplayer, GameCt.sttplayer, GameCt.pause, GameCt.loadunitys));
        Assert.False(Manager.Gover.activeSelf);
        Assert.True(ControlsShown);
        Assert.True(Manager.rambo.transform.position.x > 1);
    }

    [Fact]
    public void WithoutAVideoExtraLifeShowsAnErrorInPlayReopensGameOverAndHidesAfterThreeUses()
    {
        Game.Map();

        Assert.EndsWith("open: error", Game.Do("click ButtonUnityAds"));
        Game.Do("click CloseUnityadsPopUp");
        Assert.False(Manager.error.activeSelf);

        GameCt.heathplayer = 0;
        Game.Do("wait 1.1");
        Game.Log.Clear();
        Assert.EndsWith("open: Gover", Game.Do("click ButtonUnityAds"));
        Assert.Contains("[java] com.zenvero.pewnoy.CMD.onGameOver", Game.Log);

        // After these clicks the extra-life button is inactive and Host.Run reports it gone from
        // the screen.
        Game.Do("click ButtonUnityAds", "click ButtonUnityAds");
        Assert.False(Manager.btextralife.activeSelf);
        Assert.Equal("no ButtonUnityAds button on screen", Game.Do("click ButtonUnityAds"));
    }
}
