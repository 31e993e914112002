using System;
using UnityEngine;

[CreateAssetMenu(fileName = "ChallengeData", menuName = "Data/ChallengeData")]
public class ChallengeData : ScriptableObject
{
    public ChallengeDataItem[] items;
}

[Serializable]
public class ChallengeDataItem
{
    public int index;
    public int startLevel;
    public int goalLevel;
}
