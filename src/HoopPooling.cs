/*
 * Object pool for one hoop prefab. Awake creates initPoolNumber hidden instances under this
 * transform. GetHoop hands out the first inactive one and activates it. A hoop counts as free just
 * by being inactive, so DisableAllHoop returns every instance at once.
 */
using System.Collections.Generic;
using UnityEngine;

public class HoopPooling : MonoBehaviour
{
    [SerializeField] private HoopController hoopPrefab;
    [SerializeField] private int initPoolNumber = 3;

    private List<GameObject> hoopPool = new List<GameObject>();

    public void Awake()
    {
        for (int i = 0; i < initPoolNumber; i++)
        {
            GameObject hoop = Instantiate(hoopPrefab.gameObject, transform);
            hoop.SetActive(false);
            hoopPool.Add(hoop);
        }
    }

    public HoopController GetHoop()
    {
        foreach (var item in hoopPool)
        {
            if (!item.activeInHierarchy)
            {
                item.SetActive(true);
                return item.GetComponent<HoopController>();
            }
        }

        // When every instance is in use, the pool grows by one and keeps it. Example: with 3 made
        // in Awake and all 3 active, a fourth call creates a fourth instance.
        var newHoop = Instantiate(hoopPrefab.gameObject, transform);
        hoopPool.Add(newHoop);

        return newHoop.GetComponent<HoopController>();
    }

    public void DisableAllHoop()
    {
        foreach (var item in hoopPool)
        {
            item.gameObject.SetActive(false);
        }
    }
}
