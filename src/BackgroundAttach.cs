using UnityEngine;

/// <summary>
/// Holds the level's background object; game over and the next level turn it off.
/// </summary>
public class BackgroundAttach : MonoBehaviour
{
    public GameObject background;
    private static BackgroundAttach instance;

    public static BackgroundAttach Intance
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

    public void BackDes()
    {
        background.SetActive(false);
    }
}
