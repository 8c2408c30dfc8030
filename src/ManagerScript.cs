/*
 * Runs one map scene. Start resets per-map GameCt state, shows the mission panel for four seconds
 * and takes the player object from MapManager; Update then polls each frame for death, timer
 * expiry and reaching the win marker. Game over and victory are each shown after a short Invoke
 * delay, and both freeze the game with Time.timeScale set to 0. Button handlers set GameCt input
 * flags, pause and resume, restart the current map, go home, or advance to the next map by level
 * number. Ads are requested and shown through SocialManager, and GameCt.loadunitys decides whether
 * the ad-based buttons stay visible.
 */
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.SceneManagement;


public class ManagerScript : MonoBehaviour
{

    public GameObject rambo;
    public Image imageHeath;
    public Image imageSound;
    public Sprite imageSoundOn;
    public Sprite imageSoundOff;

    //object de bat tat
    public GameObject joystick;
    public GameObject bttattack;
    public GameObject bttbom;
    public GameObject bttjump;
    public GameObject btunityads;
    public GameObject btextralife;

    public GameObject mission;

    public GameObject Pause;
    public GameObject buttonPause;
    public GameObject victory;
    public GameObject Gover;
     public GameObject bulletCanvas;
    public GameObject popExit;
    public GameObject error;
    /// <summary>
    /// Set once game over has been scheduled, so CheckGameOver does not schedule it again every
    /// frame. Resume clears it.
    /// </summary>
    public bool check = false;
    /// <summary>
    /// Seconds between timer ticks. With the default of 2 and giay starting at 180, the countdown
    /// lasts about 360 seconds of unpaused game time.
    /// </summary>
    public float timeRate = 2;
    /// <summary>
    /// isFire and timeFire form a simple tick: SetStateEnm sets isFire once timeRate seconds have
    /// passed, and CheckTimer consumes it.
    /// </summary>
    private bool isFire = true;
    private float timeFire;
    /// <summary>
    /// Awake sets this to the latest instance. The Intance property returns it and is null before
    /// any ManagerScript has woken.
    /// </summary>
    private static ManagerScript instance;
    public int giay;
    public int phut;
    /// <summary>
    /// Holds giay as it was when game over triggered; Start sets it to 0.
    /// </summary>
    public int tamgiay;
    
    /// <summary>
    /// The map being played, copied from GameCt.level in Start. It stays 0 if level is outside 1 to
    /// 10, and CheckWinMap uses it to unlock the next map.
    /// </summary>
    int map;
    public Image miss;
    public Sprite miss1;
    public Sprite miss2;
    public Sprite miss3;
    public Sprite miss4;
    public Sprite miss5;
    public Sprite miss6;
    public Sprite gameover;
    public Sprite winmap;
    public GameObject popupUnityads;
/// <summary>
/// These make the game-over and win sounds play at most once. Nothing in this class clears them, so
/// each sound plays once per scene load.
/// </summary>
bool checksoundgameover;
bool checksoundwin;
    private Animator _anim;

    public static ManagerScript Intance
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

    void Start()
    {
        GameCt.winstop=false;
        check = false;
        GameCt.boss = false;
        GameCt.victory = false;
        GameCt.fire = false;
        GameCt.coi = false;
        GameCt.aka = false;
        GameCt.attackcoi = false;
        GameCt.tiaaka = false;
        GameCt.attackak = false;
        GameCt.attack = false;
        GameCt.shortgun = true;
        GameCt.spawHeath = false;
         GameCt.unityads=0;
        tamgiay=0;
         GameCt.heathplayer = 100;
          PoolScript.Instance.DeactivePool();
         GameCt.victory = false;
        // Pause, game over and victory all leave timeScale at 0, and the value persists across
        // scene loads, so it is restored here. The HideMission Invoke below also needs scaled time
        // to be running.
        Time.timeScale = 1;
        
        SoundEffectHelper.Instance.MakesoundBackground();
        SocialManager.Instance.RequestAds();
        // RequestUnityAds is skipped while loadunitys is already true; CheckGameOver makes the
        // same check.
        if(GameCt.loadunitys==false)
        {
        SocialManager.Instance.RequestUnityAds();
        }
        

        GameCt.dung = false;
        // After NextLevel the ammo counts carry over. Any other entry into a map starts with 15
        // bombs and no special ammo.
        if (GameCt.nextlevel == false)
        {
            GameCt.numbom = 15;
            GameCt.numbulletaka = 0;
            GameCt.numbullettiaaka = 0;
            GameCt.numbulletfire = 0;
            GameCt.numbulletcoi = 0;
        }
        GameCt.giay = 180;
        GameCt.vuc = false;
        GameCt.boat1 = false;
        GameCt.boat2 = false;
        GameCt.tangxy = false;
        GameCt.giamxy = false;
        GameCt.ktgiamxy = false;
        GameCt.kttangxy = false;
        // Input stays blocked (pause true) until HideMission clears it; CheckTimer also does
        // not count down while pause is set.
        GameCt.pause = true;
        GameCt.hoisinh = false;
        GameCt.winmap = false;
        GameCt.vitriwin = 0;
        GameCt.gover=false;

        // Each level from 1 to 10 shows the mission panel, schedules HideMission after 4 seconds
        // and records map. For any other level nothing here runs, so pause stays true and map
        // stays 0. Clearing nextlevel here means only the scene loaded right after NextLevel keeps
        // its ammo.
        if (GameCt.level == 1)
        {
            mission.SetActive(true);
            Invoke("HideMission", 4);
            map = 1;
            GameCt.nextlevel = false;
        }
        if (GameCt.level == 2)
        {
            mission.SetActive(true);
            Invoke("HideMission", 4);
            map = 2;
            GameCt.nextlevel = false;
        }
        if (GameCt.level == 3)
        {
            mission.SetActive(true);
            Invoke("HideMission", 4);
            map = 3;
            GameCt.nextlevel = false;
        }
       
        if (GameCt.level == 4)
        {
            mission.SetActive(true);
            Invoke("HideMission", 4);
            map = 4;
            GameCt.nextlevel = false;
        }
        if (GameCt.level == 5)
        {
            mission.SetActive(true);
            Invoke("HideMission", 4);
            map = 5;
            GameCt.nextlevel = false;
        }
        if (GameCt.level == 6)
        {
            mission.SetActive(true);
            Invoke("HideMission", 4);
            map = 6;
            GameCt.nextlevel = false;
        }
        if (GameCt.level == 7)
        {
            mission.SetActive(true);
            Invoke("HideMission", 4);
            map = 7;
            GameCt.nextlevel = false;
        }
        if (GameCt.level == 8)
        {
            mission.SetActive(true);
            Invoke("HideMission", 4);
            map = 8;
            GameCt.nextlevel = false;
        }
        if (GameCt.level == 9)
        {
            mission.SetActive(true);
            Invoke("HideMission", 4);
            map = 9;
            GameCt.nextlevel = false;
        }
        if (GameCt.level == 10)
        {
            mission.SetActive(true);
            Invoke("HideMission", 4);
            map = 10;
            GameCt.nextlevel = false;
        }
        
        // MapManager sets its instance in Awake, which Unity runs before any Start in the loaded
        // scene, so the reference is ready here. The Animator is read from that object.
        rambo = MapManager.Instance.rambo;
       
        _anim = rambo.GetComponent<Animator>();
    }

    void Update()
    {
        // Order matters here. CheckPlayer clears sttplayer before CheckGameOver tests it, and
        // SetStateEnm sets isFire just before CheckTimer consumes it in the same frame.
        this.CheckPlayer();
        GameScore.Instance.UpdateNumberBulletTextUI();
        CheckHeath();
        CheckGameOver();
        SetStateEnm();
        CheckWinMap();
        CheckTimer();
    
           // GetKey is true on every frame Escape is held. GetButtonPause hides buttonPause,
           // though, so the check fails on later frames and the pause runs only once.
           if (buttonPause.activeInHierarchy &&Input.GetKey(KeyCode.Escape))
        {
             GetButtonPause();
             
        }
    }
    void CheckTimer()
    {
         // giay drops by one per tick and stops at 0. While paused, isFire stays set, so the first
         // unpaused frame takes exactly one tick no matter how long the pause lasted.
         if (isFire&&!GameCt.pause &&GameCt.giay>0)
        { 
          GameCt.giay--;
            isFire = false;
        }
    }
     /// <summary>
     /// Invoke calls this by name, so renaming it breaks the 4-second call in Start.
     /// </summary>
     void HideMission()
    {
        mission.SetActive(false);
        GameCt.pause = false;
    }
    void CheckPlayer()
    {
        if (GameCt.heathplayer <= 0)
        {
            GameCt.sttplayer = false;
        }
    }
    void CheckGameOver()
    {
        // Game over triggers when player is 0 while sttplayer is false, when the timer reaches 0,
        // or when health is at or below 0. Once check is set, this block does not run again until
        // Resume clears it.
        if (check == false)
        {
            if ((GameCt.player == 0 && !GameCt.sttplayer)||GameCt.giay==0||GameCt.heathplayer<=0)
            {
                if(GameCt.loadunitys==false)
        {
        SocialManager.Instance.RequestUnityAds();
        }
                check = true;
                // The delay runs on scaled time, and the game is still running here, so one more
                // second of play passes before OpenGameOver freezes it.
                Invoke("OpenGameOver", 1f);
                 if(!checksoundgameover)
            {
                SoundEffectHelper.Instance.MakesoundGameOver();
                checksoundgameover=true;
            }
               
                tamgiay=GameCt.giay;
               

            }
        }
      

    }
    /// <summary>
    /// Hides the controls, sets gover and stops scaled time. The ad button stays visible only while
    /// loadunitys is true, unityads is at most 3 and time has not run out.
    /// </summary>
    public void OpenGameOver()
    {
        ////Show event gameover///
         AndroidJavaClass obj = new AndroidJavaClass("com.zenvero.pewnoy.CMD");
         BackgroundAttach. Intance.BackDes();
         obj.CallStatic("onGameOver");
        GameCt.gover=true;
        check = true;
        Debug.Log("lap");
        Gover.SetActive(true);
        joystick.SetActive(false);
        bttattack.SetActive(false);
        bttjump.SetActive(false);
        bttbom.SetActive(false);
        buttonPause.SetActive(false);
        Time.timeScale = 0;
        
        if(GameCt.loadunitys==false || GameCt.unityads>3 || GameCt.giay<=0)
        {
            btunityads.SetActive(false);
        }
       
    }

    /// <summary>
    /// Advances by GameCt.level: levels 1 to 9 load map2 to map10, and level 10 goes to "Home".
    /// nextlevel is set first so the new map's Start keeps the ammo counts. Only the steps from
    /// levels 1 to 6 add this map's score to the saved total.
    /// </summary>
    public void NextLevel()
    {
     AndroidJavaClass obj = new AndroidJavaClass("com.zenvero.pewnoy.CMD");
         BackgroundAttach. Intance.BackDes();
         obj.CallStatic("onGameNextLevel");
        print("abc");
        Gover.SetActive(false);
     GameCt.pause = false;
     GameCt.dung = false;
     victory.SetActive(false);
        GameCt.winmap = false;
        joystick.SetActive(false);
        GameCt.nextlevel = true;
        PoolScript.Instance.DeactivePool();
        if (GameCt.level == 1)
        {
            GameCt.level = 2;
            SceneManager.LoadScene("map2");
            // LoadScene takes effect on the next frame, so GameScore.Instance still refers to this
            // scene's object when TotalScore runs after it.
            GameScore.Instance.TotalScore();
            
        }

       else if (GameCt.level ==2)
        {
            GameCt.level = 3;
            SceneManager.LoadScene("map3");
             GameScore.Instance.TotalScore();

        }
       
        else if (GameCt.level ==3)
        {
            GameCt.level = 4;
            SceneManager.LoadScene("map4");
              GameScore.Instance.TotalScore();
        }
        else if (GameCt.level ==4)
        {
            GameCt.level = 5;
            SceneManager.LoadScene("map5");
              GameScore.Instance.TotalScore();
        }
        else if (GameCt.level ==5)
        {
            GameCt.level = 6;
            SceneManager.LoadScene("map6");
              GameScore.Instance.TotalScore();
        }
        else if (GameCt.level ==6)
        {
            GameCt.level = 7;
            SceneManager.LoadScene("map7");
              GameScore.Instance.TotalScore();
        }
        else if (GameCt.level ==7)
        {
            GameCt.level = 8;
            SceneManager.LoadScene("map8");
           
        }
         else if (GameCt.level ==8)
        {
            GameCt.level = 9;
            SceneManager.LoadScene("map9");
        }
        else if (GameCt.level ==9)
        {
            GameCt.level = 10;
            SceneManager.LoadScene("map10");
        }
        else if (GameCt.level ==10)
        {
            SceneManager.LoadScene("Home");
        }
    }
    void CheckHeath()
    {
    }
    /// <summary>
    /// Attack and jump presses are dropped while pause is set, for example while the mission panel
    /// is up. A release during a pause is dropped too, so attack stays true until an unpaused
    /// release or a handler that clears it.
    /// </summary>
    public void GetButtonAttack()
    {
        
        if (!GameCt.pause)
        {
            GameCt.attack = true;
        }
    }
    public void GetButtonOutAttack()
    {

        if (!GameCt.pause)
        {
            GameCt.attack = false;
        }
    }
    public void GetButtonJump()
    {
        if (!GameCt.pause)
        {
            GameCt.jump = true;
        }
    }
    /// <summary>
    /// Unlike attack and jump, the bomb input is not gated by pause.
    /// </summary>
    public void GetButtonBom()
    {
        GameCt.stbom = true;
        GameCt.bom = true;
    }
    /// <summary>
    /// Stops scaled time and blocks input, then has SocialManager show an ad and request another.
    /// </summary>
    public void GetButtonPause()
    {
        Pause.SetActive(true);
        joystick.SetActive(false);
        bttattack.SetActive(false);
        bttjump.SetActive(false);
        bttbom.SetActive(false);
        
        Time.timeScale = 0;
        GameCt.pause = true;
        buttonPause.SetActive(false);
        SocialManager.Instance.ShowAds();

        SocialManager.Instance.RequestAds();

    }

    /// <summary>
    /// Clearing check re-arms CheckGameOver. Health is not reset here, so if heathplayer is still
    /// at or below 0, the game-over check fires again on the next frame.
    /// </summary>
    public void Resume()
    {
        Debug.Log("vao day");
        Time.timeScale = 1;
        check = false;
        popExit.SetActive(false);
        GameCt.sttplayer = true;
        Gover.SetActive(false);
        Debug.Log("thoat");
        Pause.SetActive(false);
        GameCt.pause = false;
        buttonPause.SetActive(true);
        joystick.SetActive(true);
        bttattack.SetActive(true);
        bttjump.SetActive(true);
        bttbom.SetActive(true);
    }


    public void ExitGame()
    {
        AndroidJavaClass obj = new AndroidJavaClass("com.zenvero.pewnoy.CMD");
         obj.CallStatic("onExit");
        popExit.SetActive(true);
        Pause.SetActive(false);

    }
    /// <summary>
    /// Restores timeScale before leaving, since it stays 0 after game over or victory. It then
    /// resets ammo, bombs and the timer and loads the "Level" scene.
    /// </summary>
    public void Home()
    {
       
        Time.timeScale = 1;
        SocialManager.Instance.ShowAds();

        SocialManager.Instance.RequestAds();
        
        GameCt.pause=false;
        Gover.SetActive(false);
        GameCt.player = 1;
        GameCt.heathplayer = 100;
        GameCt.sttplayer = true;
        buttonPause.SetActive(true);
        joystick.SetActive(true);
        bttattack.SetActive(true);
        bttjump.SetActive(true);
        bttbom.SetActive(true);

        GameCt.winmap = false;
        GameCt.vitriwin = 0;
        GameCt.numbom = 15;
        GameCt.numbulletaka = 0;
       GameCt.numbullettiaaka = 0;
       GameCt.numbulletfire = 0;
        GameCt.numbulletcoi = 0;
        PoolScript.Instance.DeactivePool();
        GameCt.giay = 180;
        SceneManager.LoadScene("Level");
    }
    /// <summary>
    /// Reloads the scene for the current level; a level outside 1 to 10 loads nothing. The pool is
    /// deactivated after the LoadScene calls, which still happens in this frame because the load
    /// only completes on the next one.
    /// </summary>
    public void ReStart()
    {
        SocialManager.Instance.ShowAds();

        SocialManager.Instance.RequestAds();
        GameCt.unityads=0;
        GameCt.winmap = false;
        GameCt.dung = false;
        Gover.SetActive(false);
        GameCt.player = 1;
        GameCt.heathplayer = 100;
        GameCt.sttplayer = true;
        GameCt.pause=false;
        Time.timeScale = 1;
        GameCt.numbulletaka = 0;
        GameCt.numbulletcoi = 0;
        GameCt.numbullettiaaka=0;
        GameCt.numbulletfire=0;
        buttonPause.SetActive(true);
        joystick.SetActive(true);
        bttattack.SetActive(true);
        bttjump.SetActive(true);
        bttbom.SetActive(true);
        GameCt.giay = 180;
        if (GameCt.level == 1)
        {

            SceneManager.LoadScene("map1");

        }
        if (GameCt.level == 2)
        {

            SceneManager.LoadScene("map2");

        }
        if (GameCt.level == 3)
        {

            SceneManager.LoadScene("map3");

        }
        if (GameCt.level == 4)
        {

            SceneManager.LoadScene("map4");

        }
        if (GameCt.level == 5)
        {

            SceneManager.LoadScene("map5");

        }
        if (GameCt.level == 6)
        {

            SceneManager.LoadScene("map6");

        }
        if (GameCt.level == 7)
        {

            SceneManager.LoadScene("map7");

        }
        if (GameCt.level == 8)
        {

            SceneManager.LoadScene("map8");

        }
        if (GameCt.level == 9)
        {

            SceneManager.LoadScene("map9");

        }
        if (GameCt.level == 10)
        {

            SceneManager.LoadScene("map10");

        }
        PoolScript.Instance.DeactivePool();
    }
    void CheckWinMap()
    {
        // The win is reached when the player's x reaches the position recorded by the win marker,
        // or when victory is set. It only counts while sttplayer is true, so a dead player cannot
        // win. The win sound is guarded to play once.
        if ((GameCt.winmap && rambo.transform.position.x >= GameCt.vitriwin)||(GameCt.victory))
        {
            if(GameCt.sttplayer)
            {
               if(!checksoundwin)
            {
                SoundEffectHelper.Instance.MakesoundWin();
                checksoundwin=true;
            }
            bulletCanvas.SetActive(false);
            CheckBulletButtonScript.Intance.GetButtonGun();
            // Finishing map n sets the sttmap flag for map n+1 and saves n+1 through SetMap. Map
            // 10 has no branch, so nothing is unlocked after it.
            if (map == 1)
            {
                GameCt.sttmap2 = true;
                 SetMap();
            }
            if (map == 2)
            {
                GameCt.sttmap3 = true;
                 SetMap();
            }
            if (map == 3)
            {
                GameCt.sttmap4 = true;
                 SetMap();
            }
            if (map == 4)
            {
                GameCt.sttmap5 = true;
                 SetMap();
            }
            if (map == 5)
            {
                GameCt.sttmap6 = true;
                SetMap();
            }
            if (map == 6)
            {
                GameCt.sttmap7 = true;
                 SetMap();
            }
            if (map == 7)
            {
                GameCt.sttmap8 = true;
                 SetMap();
            }
            if (map == 8)
            {
                GameCt.sttmap9 = true;
                 SetMap();
            }
            if (map == 9)
            {
                GameCt.sttmap10 = true;
                SetMap();
            }

            GameCt.attack = false;

            Debug.Log("victory");
            Invoke("OpenVictory", 2f);
    }
        }
    }
    /// <summary>
    /// Runs 2 seconds after the win and then stops scaled time. The joystick is always hidden; the
    /// other controls are hidden only when loadunitys is false.
    /// </summary>
    void OpenVictory()
    {
        joystick.SetActive(false);
        
        victory.SetActive(true);
       
        SocialManager.Instance.ShowAds();

        SocialManager.Instance.RequestAds();
        if (GameCt.loadunitys == false)
        {
            btextralife.SetActive(false);
            joystick.SetActive(false);
           bttattack.SetActive(false);
           bttjump.SetActive(false);
          bttbom.SetActive(false);
        }
        GameCt.pause=true;
        Time.timeScale=0;
    }
    /// <summary>
    /// Saves map+1 only when it is greater than the stored value, so replaying an earlier map never
    /// lowers progress. Example: after map 3 with 5 stored, 4 is not written; with 3 stored, 4 is.
    /// A missing key reads as 0.
    /// </summary>
    void SetMap()
    {
        Debug.Log("setmap");
         int level = map + 1;
         
            if (level > PlayerPrefs.GetInt(GameCt.strMap))
            {
                PlayerPrefs.SetInt(GameCt.strMap, level);
            }
        
        print("next map " + PlayerPrefs.GetInt(GameCt.strMap));
    }
    /// <summary>
    /// Closes the ad and error popups and returns to play: the controls come back, time runs, input
    /// is unblocked and attack is cleared.
    /// </summary>
    public void CloseUnityadsPopUp()
    {
        joystick.SetActive(true);
        bttattack.SetActive(true);
        bttjump.SetActive(true);
        bttbom.SetActive(true);
        Time.timeScale=1;
        GameCt.pause=false;
        buttonPause.SetActive(true);
        Pause.SetActive(false);
        popupUnityads.SetActive(false);
        error.SetActive(false);
        GameCt.attack=false;
        

    }
     /// <summary>
     /// Every press counts toward the limit, and after the fourth press (unityads 4) the extra-life
     /// button is hidden. If an ad is loaded, it is shown and the game-over panel is closed.
     /// Without one, the game-over panel is rebuilt if gover is set; otherwise an error is shown.
     /// </summary>
     public void ButtonUnityAds()
    {
        GameCt.unityads++;
        if(GameCt.unityads>3)
        {
            btextralife.SetActive(false);
        }
        if(GameCt.loadunitys)
        {
            SocialManager.Instance.ShowUnityAds();
            popupUnityads.SetActive(false);
             Gover.SetActive(false);
        }
       
        else if(GameCt.gover)
        {
            OpenGameOver();
        }
        else {
            error.SetActive(true);
        }
        popupUnityads.SetActive(false);

    }
    /// <summary>
    /// Deactivates the pool and loads "Home". Restoring timeScale after LoadScene still applies,
    /// because the load only happens on the next frame.
    /// </summary>
    void OpenLevel()
    {
        PoolScript.Instance.DeactivePool();
        GameCt.numbulletaka = 0;
        SceneManager.LoadScene ("Home");
        Time.timeScale = 1;


    }
    /// <summary>
    /// Arms the timer tick: once Time.time passes timeFire, isFire is set and the next tick is
    /// scheduled timeRate seconds later. Time.time does not advance while timeScale is 0, so no
    /// ticks build up while paused.
    /// </summary>
    void SetStateEnm()
    {
        
         if (Time.time > timeFire) 
        { 
          
            isFire = true;
            timeFire = Time.time + timeRate;
        }
    }
}
