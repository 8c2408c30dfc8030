using UnityEngine;

/// <summary>
/// Level camera: follows the player forward, never back, and sets the strip GameCt.leftcam to
/// GameCt.rightcam that PlayerScript keeps the player in.
/// </summary>
public class CameraScript : MonoBehaviour
{
    public float viewWidth = 6;

    void Update()
    {
        float x = MapManager.Instance.rambo.transform.position.x;
        if (x > transform.position.x)
        {
            transform.position = new Vector3(x, transform.position.y, transform.position.z);
        }
        GameCt.leftcam = transform.position.x - viewWidth / 2;
        GameCt.rightcam = transform.position.x + viewWidth / 2;
    }
}
