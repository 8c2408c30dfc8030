using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Map select ("Level" scene): map 1 is always open, map n once the highest unlocked map saved under
/// GameCt.strMap is n or more.
/// </summary>
public class LevelControl : MonoBehaviour
{
    public void SelectMap(int map)
    {
        if (map == 1 || PlayerPrefs.GetInt(GameCt.strMap) >= map)
        {
            GameCt.level = map;
            SceneManager.LoadScene("map" + map);
        }
    }
}
