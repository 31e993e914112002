/*
 * Turns a short list of level and colour keys into one colour per level. GetColor builds the table
 * on first use, then reads from the cached table on later calls.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu (fileName = "BlockColorData", menuName = "Data/BlockColorData")]
public class BlockColorData : ScriptableObject
{
    public BlockColorSet[] colorSet;

    private List<Color> colorTable;

    public Color GetColor (int level)
    {
        if (colorTable == null || colorTable.Count == 0)
        {
            colorTable = new List<Color> ();
            for (int i = 1; i < colorSet.Length; i++)
            {
                // For keys at level 0 (black) and level 4 (white), steps is 4 and the entries at t
                // = 0, 0.25, 0.5 and 0.75 are added. The last key's own colour is never added
                // exactly.
                int steps = colorSet[i].level - colorSet[i - 1].level;
                for (int j = 0; j < steps; j++)
                {
                    colorTable.Add (Color.Lerp (colorSet[i - 1].color, colorSet[i].color, (float) j / steps));
                }
            }
        }
        // The table index is the level itself, counted from the first key. Levels past the end get
        // the last entry. Because the table is cached, changes to colorSet after the first call
        // are not seen.
        if (level < colorTable.Count)
            return colorTable[level];
        return colorTable[colorTable.Count - 1];
    }
}

[System.Serializable]
public class BlockColorSet
{
    public int level;
    public Color color = Color.black;
}
