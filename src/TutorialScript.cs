using UnityEngine;

/// <summary>
/// Holds the exit object and shows it when OpenOb is called.
/// </summary>
public class TutorialScript : MonoBehaviour
{
    public GameObject exit;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    public void OpenOb()
    {
        exit.SetActive(true);
    }
}
