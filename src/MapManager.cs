/*
 * Holds the scene's player object references and publishes the most recently awakened instance
 * through the static Instance property.
 */
using UnityEngine;

public class MapManager : MonoBehaviour
{
    public GameObject rambo;
    public GameObject posRambo;
    private static MapManager instance;

    public static MapManager Instance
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

}
