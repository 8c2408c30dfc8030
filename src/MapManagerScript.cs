/*
 * Holds a player reference and the integer m, and exposes the most recently awakened instance
 * through the static Instance property.
 */
using UnityEngine;

public class MapManagerScript : MonoBehaviour
{
    public GameObject player;

    public int m;
    private static MapManagerScript instance;

    public static MapManagerScript Instance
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
    }


}
