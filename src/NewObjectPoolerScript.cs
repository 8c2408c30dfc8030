using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Pool of inactive copies of one prefab. The copies are made on first use, so other scripts may call
/// it before its own Start runs.
/// </summary>
public class NewObjectPoolerScript : MonoBehaviour
{
    public GameObject pooledObject;
    public int pooledAmount = 20;
    public bool willGrow = true;

    private List<GameObject> pooledObjects;

    void Start()
    {
        FillPool();
    }

    void FillPool()
    {
        if (pooledObjects != null)
        {
            return;
        }
        pooledObjects = new List<GameObject>();
        for (int i = 0; i < pooledAmount; i++)
        {
            AddPooledObject();
        }
    }

    GameObject AddPooledObject()
    {
        GameObject obj = Instantiate(pooledObject);
        obj.SetActive(false);
        pooledObjects.Add(obj);
        return obj;
    }

    /// <summary>
    /// An inactive copy for the caller to place and activate; a new one when every copy is in use and the
    /// pool may grow, else null.
    /// </summary>
    public GameObject GetPooledObject()
    {
        FillPool();
        foreach (GameObject obj in pooledObjects)
        {
            if (!obj.activeInHierarchy)
            {
                return obj;
            }
        }
        return willGrow ? AddPooledObject() : null;
    }

    public void DeactivePool()
    {
        FillPool();
        foreach (GameObject obj in pooledObjects)
        {
            obj.SetActive(false);
        }
    }
}
