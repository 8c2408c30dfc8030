/*
 * Drives the home screen: it starts the home music, keeps the sound button in line with the stored
 * sound setting, and handles the play, sound, more-games and exit buttons. Play resets the shared
 * GameCt state to starting values before loading the "Level" scene. Escape or the exit button
 * calls a static method on an Android Java class, then swaps the start and exit buttons for a
 * confirmation popup. Yes quits the app and No restores the buttons.
 */
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.SceneManagement;

public class HomeControl : MonoBehaviour
{
    public Image imageSound;

    public Sprite imageSoundOn;

    public Sprite imageSoundOff;
    public GameObject start;
    public GameObject exit;
    public GameObject popexit;
    /// <summary>
    /// Counts sound-button presses. A count of 1 means sound has just been turned off; the second
    /// press turns it back on and returns the count to 0.
    /// </summary>
    int coundSound = 0;
  
    // Start is called before the first frame update
    void Start()
    {
        SoundEffectHelper.Instance.MakesoundHome();
    }
    static void HandleNotification(string message, Dictionary<string, object> additionalData, bool isActive)
    {
       
      
    }
    // Update is called once per frame
    void Update()
    {
        // Runs every frame, so the button state always follows the stored setting even if another
        // screen changed it.
        SetSetting();
        // GetKeyDown is true only on the frame the key goes down, so Exit runs once however long
        // Escape stays down.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
             Exit();

        }
      
    }
    /// <summary>
    /// The reset must happen before LoadScene because GameCt fields are static and would otherwise
    /// keep the last run's values, such as level and ammo.
    /// </summary>
    public void Play()
    {
        GameCt.unityads = 0;
        GameCt.level=1;
        GameCt.sttplayer = true;
        GameCt.shortgun = true;
        GameCt.attackcoi = false;
        GameCt.numbulletaka = 0;
        GameCt.numbulletcoi = 0;
        GameCt.numbulletfire=0;
    GameCt.numbullettiaaka=0 ;
        GameCt.numbom = 15;
        GameCt.huong = 1;
        GameCt.heathplayer = 5;
        GameCt.player = 100;
        GameCt.score = 0;
        GameCt.kclinh = false;

        GameCt.tangxy = false;
        GameCt.kttangxy = false;
        GameCt.giamxy = false;
        GameCt.ktgiamxy = false;
        GameCt.dung = false;
        GameCt.winmap = false;
        GameCt.vitriwin = 0;
        GameCt.loaichet = 1;
        GameCt.vitriketthuclen = new Vector2(0, 0);
        GameCt.level = 1;

        GameCt.jump = false;
        GameCt.vitriketthucxuong = new Vector2(0, 0);
        GameCt.leftcam = 0;
        SceneManager.LoadScene("Level");
        SocialManager.Instance.RequestUnityAds();
    }
    public void HighScore()
    {
        print("high score");
    }
    public void Setting()
    {
        print("Setting");
    }
    public void MoreGame()
    {
         using AndroidJavaClass obj = new AndroidJavaClass("com.zenvero.pewnoy.CMD");
         obj.CallStatic("onShowMore");
    }
    
    public void SetSound()
    {
        
       // Example: from 0, the first press stores SOUND_OFF and shows the off sprite. The next
       // press takes the count to 2, stores SOUND_ON and resets the count to 0.
       coundSound++;
        if(coundSound==1)
        {
            print("sound disable");
            PlayerPrefs.SetInt(GameCt.strSound,GameCt.SOUND_OFF);
            imageSound.sprite =imageSoundOff;
        }
        else if(coundSound==2)
        {
            print("sound enable");
             coundSound=0;
              PlayerPrefs.SetInt(GameCt.strSound,GameCt.SOUND_ON);
             imageSound.sprite =imageSoundOn;
        }
    }
    /// <summary>
    /// Only SOUND_OFF changes anything. A stored SOUND_ON or a missing key leaves the count and
    /// sprite alone, and setting the count to 1 makes the next press turn sound back on.
    /// </summary>
    void SetSetting()
    {
          int soundEffect=PlayerPrefs.GetInt(GameCt.strSound);
            if(soundEffect==GameCt.SOUND_OFF)
            {
                coundSound=1;
                imageSound.sprite =imageSoundOff;
            }
    }
    public void ResetGame()
    {
        GameCt.unityads = 0;
        GameCt.sttplayer=true;
        GameCt.shortgun = true;
        GameCt.attackcoi = false;
        GameCt.numbulletaka = 0;
        GameCt.numbulletcoi = 0;
        GameCt.numbom = 15;
        GameCt.huong = 1;
        GameCt.heathplayer = 100;
        GameCt.player = 1;
        GameCt.score = 0;
        GameCt.kclinh = false;

        GameCt.tangxy = false;
        GameCt.kttangxy = false;
        GameCt.giamxy = false;
        GameCt.ktgiamxy = false;
        GameCt.dung = false;
        GameCt.winmap = false;
        GameCt.vitriwin = 0;
        GameCt.loaichet = 1;
        GameCt.vitriketthuclen = new Vector2(0, 0);
        GameCt.level = 1;

        GameCt.jump = false;
        GameCt.vitriketthucxuong = new Vector2(0, 0);
        GameCt.leftcam = 0;
    }
    public void Yes()
    {
        Application.Quit();
    }
    public void No()
    {
         start.SetActive(true);
        exit.SetActive(true);
        popexit.SetActive(false);
    }
    /// <summary>
    /// The popup replaces the start and exit buttons; No puts them back.
    /// </summary>
    public void Exit()
    {
         using AndroidJavaClass obj = new AndroidJavaClass("com.zenvero.pewnoy.CMD");
         obj.CallStatic("onExit");
        

        start.SetActive(false);
        exit.SetActive(false);
        popexit.SetActive(true);
    }
}
