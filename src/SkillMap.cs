/*
 * Fixed two-way lookup between seven skill codes and the ids 1 to 7, built once in the static
 * constructor.
 */
using Unity.Collections.Concurrent;
using UnityEngine;
using System.Collections.Generic;


public static class SkillMap
{
    static Dictionary<string, int> skillIdMap;

    static SkillMap()
    {
        skillIdMap = new Dictionary<string, int>();
        skillIdMap.Add("B01", 1);
        skillIdMap.Add("B02", 2);
        skillIdMap.Add("B03", 3);
        skillIdMap.Add("C01", 4);
        skillIdMap.Add("C02", 5);
        skillIdMap.Add("C03", 6);
        skillIdMap.Add("D07", 7);
    }

    /// <summary>
    /// A null or unknown code gives 0, which no code maps to.
    /// </summary>
    public static int GetSkillId(string skillCode)
    {
        if (skillCode != null && skillIdMap.ContainsKey(skillCode))
        {
            return skillIdMap[skillCode];
        }
        else
        {
            return 0;
        }
    }

    /// <summary>
    /// Linear scan over the map. Returns null when no code has the id, including for 0.
    /// </summary>
    public static string GetSkillString(int id)
    {
        foreach (KeyValuePair<string, int> pair in skillIdMap)
        {
            if (pair.Value == id)
            {
                return pair.Key;
            }
        }
        return null;
    }
}
