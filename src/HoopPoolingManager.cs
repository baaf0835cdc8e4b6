/*
 * Sends hoop requests to one HoopPooling per HoopType, paired in the inspector through HoopPoolDic
 * entries, and can disable every pool at once.
 */
using System;
using DevOne.Patterns;
using UnityEngine;

public class HoopPoolingManager : Singleton<HoopPoolingManager>
{
    [SerializeField] private HoopPoolDic[] poolDics;

    public override void InitInAwake()
    {
    }

    public HoopController GetHoop(HoopType type)
    {
        foreach (var item in poolDics)
        {
            // Scans in order: if types repeat, the first matching entry wins, and a type with no
            // entry throws.
            if (item.Type == type)
            {
                return item.pooling.GetHoop();
            }
        }

        throw new Exception("Not exist this hoop type!!!");
    }

    public void DisableAllHoop()
    {
        foreach (var item in poolDics)
        {
            item.pooling.DisableAllHoop();
        }
    }
}

[Serializable]
public class HoopPoolDic
{
    public HoopType Type;
    public HoopPooling pooling;
}
