/*
 * Drives the home menu through Host commands from a fresh Game.Home and checks what each button
 * leaves behind: GameCt run values, saved PlayerPrefs, the scene, which menu objects are active
 * and the log lines for audio, app and phone-side calls. Game.Do returns the last command's
 * status, which the exit tests match against the panel reported as opened.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class HomeTests
{
    HomeControl Menu => Object.FindObjectOfType<HomeControl>();

    [Fact]
    public void PlayResetsTheRunOpensLevelAndRequestsTheVideo()
    {
        Game.Home();
        GameCt.score = 70;
        GameCt.numbom = 2;
        GameCt.numbulletaka = 9;
        GameCt.heathplayer = 0;
        Advertisement.SetReadyForTest("rewardedVideo", true);

        Game.Do("click Play");

        Assert.Equal("Level", Engine.SceneName);
        // The tuple reads score, numbom, numbulletaka, heathplayer, level, so Play replaces each
        // value preset above.
        Assert.Equal((0, 15, 0, 5, 1), (GameCt.score, GameCt.numbom, GameCt.numbulletaka, GameCt.heathplayer, GameCt.level));
        Assert.True(GameCt.loadunitys);
    }

    [Fact]
    public void SetSoundTurnsTheSoundOffThenOnAndSilencesSoundsWhileOff()
    {
        Game.Home();

        // The first click gives SOUND_OFF and the second SOUND_ON; MakesoundHome is called
        // directly after each so the log shows whether that state lets the home sound play.
        Game.Do("click SetSound", "wait 0.1");
        SoundEffectHelper.Instance.MakesoundHome();
        Assert.Equal(GameCt.SOUND_OFF, PlayerPrefs.GetInt(GameCt.strSound));
        Assert.Same(Menu.imageSoundOff, Menu.imageSound.sprite);
        Assert.DoesNotContain("[audio] homeSound", Game.Log);

        Game.Do("click SetSound");
        SoundEffectHelper.Instance.MakesoundHome();
        Assert.Equal(GameCt.SOUND_ON, PlayerPrefs.GetInt(GameCt.strSound));
        Assert.Same(Menu.imageSoundOn, Menu.imageSound.sprite);
        Assert.Contains("[audio] homeSound", Game.Log);
    }

    [Fact]
    public void ExitPromptOpensByButtonAndByEscapeNoRestoresTheMenuAndYesQuits()
    {
        Game.Home();

        Assert.EndsWith("open: popexit", Game.Do("click Exit"));
        Assert.False(Menu.start.activeSelf || Menu.exit.activeSelf);
        Assert.Contains("[java] com.zenvero.pewnoy.CMD.onExit", Game.Log);

        Game.Do("click No");
        Assert.True(Menu.start.activeSelf && Menu.exit.activeSelf && !Menu.popexit.activeSelf);
        // With the prompt closed, Host.Run returns the missing button as its status instead of
        // clicking.
        Assert.Equal("no Yes button on screen", Game.Do("click Yes"));

        Assert.EndsWith("open: popexit", Game.Do("key Escape"));
        Game.Do("click Yes");
        Assert.Contains("[app] quit", Game.Log);
    }

    [Fact]
    public void MoreGameAsksThePhonesJavaSide()
    {
        Game.Home();

        Game.Do("click MoreGame");

        Assert.Equal(new[] { "[java] com.zenvero.pewnoy.CMD.onShowMore" }, Game.Log);
    }

    [Fact]
    public void ResetGameResetsTheRunState()
    {
        Game.Home();
        GameCt.level = 4;
        GameCt.numbom = 0;
        GameCt.winmap = true;

        Game.Do("click ResetGame");

        Assert.Equal((1, 15, 100, 1), (GameCt.level, GameCt.numbom, GameCt.heathplayer, GameCt.player));
        Assert.False(GameCt.winmap);
        Assert.Equal("Home", Engine.SceneName);
    }
}
