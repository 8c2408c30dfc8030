/*
 * Writes score, ammo, timer and high-score values from GameCt into UI Text fields, and saves the
 * running total in PlayerPrefs. Other scripts reach it through the static Instance property, which
 * finds the scene's GameScore on first use and caches it. The numbers themselves live in GameCt
 * rather than in this object, so they survive scene changes while the Text references belong to
 * the current scene.
 */
using UnityEngine.UI;
using UnityEngine;

public class GameScore : MonoBehaviour
{
    private Text scoreTextUI;

    public Text txtScore;
    public Text scoreText;

    public Text txtNumberButtet;
    public Text txtNumbertiaaka;
    public Text txtNumberfire;
    public Text txtNumbercoi;
    public Text txtNumberBom;
    public Text txtNumberPlayer;
    public Text txtTimer;
    public Text txtHigh;

    private static GameScore ins;
    public Text highText;
    public Text totalscore;
    public Text highscoreText;
    private int score;
    private int high; 

    public static GameScore Instance
    {
        get
        {
            if (ins == null)
            {
                ins = FindObjectOfType<GameScore>();
            }
            return ins;
        }
    }

    public int Score { get => score; set => score = value; }

    void Start()
    {
       scoreTextUI = GetComponent<Text>();
    }
    /// <summary>
    /// Adds the argument to the shared score instead of replacing it. For example, passing 50 when
    /// the score is 120 shows " 170" in both score texts.
    /// </summary>
    public void UpdateScoreTextUI(int score)
    {
        print("a");
        GameCt.score += score;
        txtScore.text=" "+GameCt.score;
        scoreText.text=" "+GameCt.score;
    }
    public void UpdateNumberBulletTextUI()
    {
        txtNumberButtet.text = " "+GameCt.numbulletaka;
        txtNumberBom.text=" "+GameCt.numbom;
        txtNumbertiaaka.text=" "+GameCt.numbullettiaaka;
        txtNumberfire.text=" "+GameCt.numbulletfire;
        txtNumbercoi.text=" "+GameCt.numbulletcoi;
        txtTimer.text =" "+GameCt.giay;
    }
    public void UpdateHighTextUI(int high)
    {
        GameCt.high += high;
        txtHigh.text=" "+GameCt.high;
    }
    /// <summary>
    /// Only a strictly greater score replaces highscore. The value is kept in memory only and is
    /// not written to PlayerPrefs here.
    /// </summary>
    public void CheckHightScore()
    {
        if(GameCt.highscore<GameCt.score)
        {
            GameCt.highscore=GameCt.score;
        }
        highscoreText.text = string.Empty + GameCt.highscore;
        highText.text=string.Empty+GameCt.highscore;
        scoreText.text=string.Empty+GameCt.score;
    }
    public void ResetScore()
    {
        GameCt.score=0;
        txtScore.text="  "+GameCt.score;
    }
    public void ResetHigh()
    {
        GameCt.high=0;
        txtHigh.text="  "+GameCt.high;
    }
    /// <summary>
    /// Adds the current map's score to the running total and saves it under "strtotalscore".
    /// Calling it twice for one map counts that score twice.
    /// </summary>
    public  void TotalScore()
    {
          GameCt.totalscore+= GameCt.score;
             totalscore.text = string.Empty + GameCt.totalscore;
             PlayerPrefs.SetInt("strtotalscore", GameCt.totalscore);
    }
}
