/*
 * Picks a random hoop type for a hoop index. Each DesignInRange covers indices from its
 * StartHopeIndex up to, but not including, the next entry's start.
 */
using System.Collections.Generic;
using UnityEngine;

public class LevelDesign : MonoBehaviour
{
    public List<DesignInRange> levels;

    public HoopType GetHoopType(int hoopIndex)
    {
        for (int i = 0; i < levels.Count; i++)
        {
            if (i == levels.Count - 1)
            {
                // The last entry has no upper bound, so any index that matched no earlier range
                // lands here, including one below the first start.
                var t = UnityEngine.Random.Range(0, levels[i].types.Count);
                return levels[i].types[t];
            }
            else
            {
                // Assumes entries are in ascending StartHopeIndex. Example: with starts 0, 10 and
                // 25, index 12 matches at i=1 and picks from levels[1].types; index 30 falls
                // through to the last entry.
                if (hoopIndex >= levels[i].StartHopeIndex && hoopIndex < levels[i + 1].StartHopeIndex)
                {
                    var t = UnityEngine.Random.Range(0, levels[i].types.Count);
                    return levels[i].types[t];
                }
            }
        }

        var random = UnityEngine.Random.Range(0, levels[levels.Count - 1].types.Count);
        return levels[levels.Count - 1].types[random];
    }
}

[System.Serializable]
public class DesignInRange
{
    public int StartHopeIndex;
    public List<HoopType> types;
}
