/*
 * Holds the game's shared state as static fields that any script reads and writes directly, with
 * no instance needed. Because they are static, they keep their values across scene loads until
 * code such as HomeControl.Play, ManagerScript.Start or ManagerScript.Home resets them. Button
 * handlers set input flags here, ManagerScript counts down the timer and runs the win and
 * game-over checks from them, and MocCameraScript records marker positions.
 */
using UnityEngine;

public class GameCt : MonoBehaviour
{
    public static Vector2 direction = new Vector2(1, 0);
    public static bool sttplayer=true;
    public static bool attack=false;
    public static bool bom=false;
    public static bool sttattack=false;
    public static bool attackak=false;
    public static bool attackfire=false;
    public static bool attacktiaaka = false;
    public static bool shortgun = true;
    public static bool attackcoi=false;
    public static bool fire=false;
    /// <summary>
    /// Ammo counts start at 0 and numbom at 15. ManagerScript.Start resets them only when nextlevel
    /// is false, so they carry over into the map loaded by NextLevel.
    /// </summary>
    public  static  int  numbulletaka=0;
    public static int  numbulletcoi=0;
    public  static int  numbulletfire=0;
    public static int numbullettiaaka = 0;
    public  static  int  numbom=15;
    
    /// <summary>
    /// These values are stored under the strSound key in PlayerPrefs. A missing key reads as 0,
    /// which matches neither, so HomeControl leaves the sound button in its on state.
    /// </summary>
    public const int SOUND_ON = 1;
    public const int SOUND_OFF = 2;
    
    public static bool  coi=false;
    public static int huong=1;
    
    public static bool loaded=false;
    public static bool stbom= false;

    public static int heathplayer=5;

    public static int player=100;
    public static int score=0;
    public static int high;
    public static int totalscore;
    public static int highscore=0;

    /// <summary>
    /// While true, ManagerScript drops attack and jump presses and does not count down giay.
    /// </summary>
    public static bool pause=false;
    /// <summary>
    /// Reset to 180 for each map. ManagerScript.CheckTimer lowers it by one per tick, and game over
    /// triggers when it reaches 0.
    /// </summary>
    public static int  giay= 180;
    public static bool kclinh=false;
    public static bool tangxy=false;public static bool kttangxy=false;
    public static bool giamxy=false;public static bool ktgiamxy=false;
    public static bool dung=false;
    public static bool winmap=false;
    public static bool nextlevel = false;
    public static bool boat1=false;
    public static bool boat2=false;
    
    public static bool vuc=false;
    public static float vitriwin=0;
    public static int loaichet=1;
     public static Vector2 vitriketthuclen = new Vector2(0,0);
    public static int level =1;
    public static bool jump =false;
     public static float vitribatdaulen;
    public static Vector2 vitriketthucxuong = new Vector2(0,0);
    public static float vitribatdauxuong;
    public static float leftcam =0;
     public static float rightcam =0;
    public static bool hoisinh=true;

    public static bool sttmap2 =false;
    public static bool sttmap3 =false;
    public static bool sttmap4=false;
    public static bool sttmap5 =false;
     public static bool sttmap6 =false; 
     public static bool sttmap7 =false;
     public static bool sttmap8 =false;
    public static bool sttmap9 =false;
    public static bool sttmap10 =false;
    public static bool victory=false;
    public static bool tangcam =false;

public static bool boss =false;
public static int unityads=0;
public static bool loadunitys= false;

     /// <summary>
     /// These are PlayerPrefs keys. The strMap entry holds the highest map number reached;
     /// ManagerScript.SetMap raises it and never lowers it.
     /// </summary>
     public static string strMap ="statemap";
    public static string strSound ="statesound";
    public static string strhighscore="statehighscore";

    public static bool  spawHeath =false;
    public static bool winstop = false;
    public static  bool checkdie=false;
    public static  bool aka=false;
    public static bool tiaaka=false;

    public static int checktutorial=0;
    public static string strTutorial ="statetutorial";
    public static bool vtri1=false;
    public static bool vtri2 =false;
    public static bool vtri3=false;
    public static bool vtri4 =false;
    public static bool vtri5 =false;
    public static bool gover= false;
}
