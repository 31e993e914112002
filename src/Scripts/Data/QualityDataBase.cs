using UnityEngine;

public class QualityDataBase : ScriptableObject
{
}
