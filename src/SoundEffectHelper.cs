/*
 * Plays one-shot clips for the game: each public Makesound method hands one clip field to
 * MakeSound, which reads the saved sound setting on every call, so a change of setting applies
 * from the next sound. Instance is the helper whose Awake ran last.
 */
using UnityEngine;

/// <summary>
/// Plays the game's sounds; none plays while the sound setting saved by HomeControl.SetSound is off.
/// </summary>
public class SoundEffectHelper : MonoBehaviour
{
    public AudioClip homeSound;
    public AudioClip backgroundSound;
    public AudioClip gameOverSound;
    public AudioClip winSound;
    public AudioClip attackGunSound;
    public AudioClip attackAkaSound;
    public AudioClip attackFireSound;
    public AudioClip attackCoiSound;
    public AudioClip attackChaoSound;
    private static SoundEffectHelper instance;

    public static SoundEffectHelper Instance
    {
        get
        {
            return instance;
        }
    }

    void Awake()
    {
        instance = this;
    }

    public void MakesoundHome() { MakeSound(homeSound); }
    public void MakesoundBackground() { MakeSound(backgroundSound); }
    public void MakesoundGameOver() { MakeSound(gameOverSound); }
    public void MakesoundWin() { MakeSound(winSound); }
    public void MakesoundAttackgun() { MakeSound(attackGunSound); }
    public void MakesoundAttackaka() { MakeSound(attackAkaSound); }
    public void Makesoundattackfire() { MakeSound(attackFireSound); }
    public void MakesoundAttackCoi() { MakeSound(attackCoiSound); }
    public void Makesoundattackchao() { MakeSound(attackChaoSound); }

    void MakeSound(AudioClip clip)
    {
        if (PlayerPrefs.GetInt(GameCt.strSound) != GameCt.SOUND_OFF)
        {
            // No AudioSource is kept, so a sound once started cannot be stopped from this class.
            AudioSource.PlayClipAtPoint(clip, transform.position);
        }
    }
}
