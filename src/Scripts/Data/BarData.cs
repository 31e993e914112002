/*
 * Asset pairing a bar sprite with an integer score.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "BarData", menuName = "Data/BarData")]
public class BarData : ScriptableObject {
    public Sprite sprite;
    public int score;
}
