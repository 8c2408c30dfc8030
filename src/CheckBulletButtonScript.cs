using UnityEngine;

/// <summary>
/// The weapon buttons (bulletCanvas); GetButtonGun goes back to the default gun.
/// </summary>
public class CheckBulletButtonScript : MonoBehaviour
{
    private static CheckBulletButtonScript instance;

    public static CheckBulletButtonScript Intance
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

    public void GetButtonGun()
    {
        GameCt.shortgun = true;
        GameCt.aka = false;
        GameCt.tiaaka = false;
        GameCt.fire = false;
        GameCt.coi = false;
        GameCt.attackak = false;
        GameCt.attackcoi = false;
    }
}
