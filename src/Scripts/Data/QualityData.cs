/*
 * Concrete asset type for QualityDataBase that adds no members.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "QualityData", menuName = "Data/QualityData")]
public class QualityData : QualityDataBase {

}
