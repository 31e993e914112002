/*
 * Holds one player-data object whose concrete type is picked in the Inspector, and persists it as
 * JSON under the PlayerData key of ObscuredPrefs. Awake creates a default instance and then loads
 * saved data over it. Saving serializes the runtime object, so fields of the chosen subclass are
 * stored too. Reset clears every stored pref before writing a fresh default.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using TypeReferences;
using UnityEngine;

/// <summary>
/// 데이터 매니저
/// </summary>
public class DataManager : MonoBehaviour
{
    [ClassExtends(typeof(PlayerDataBase))]public ClassTypeReference playerDataType;

    private object playerData;

    private void Awake()
    {
        playerData = System.Activator.CreateInstance(playerDataType);
        LoadPlayerData();
    }

    /// <summary>
    /// 데이터초기화 = PlayerData
    /// </summary>
    public PlayerDataBase Data
    {
        get
        {
            return playerData as PlayerDataBase;
        }
    }

    public T GetPlayerData<T>() where T : PlayerDataBase
    {
        // Direct cast, so asking for a T that the stored object is not an instance of throws
        // InvalidCastException instead of returning null.
        return (T)playerData;
    }

    /// <summary>
    /// 플레이어 데이터 불러오기
    /// </summary>
    public void LoadPlayerData()
    {
        if (ObscuredPrefs.HasKey("PlayerData"))
        {
            try
            {
                Debug.Log("[Data Manager] Loading Player Data");
                playerData = JsonUtility.FromJson(ObscuredPrefs.GetString("PlayerData"), playerDataType);
                Debug.Log("[Data Manager] Player Data Loaded.");
            }
            catch(System.Exception e)
            {
                Debug.LogError("[Data Manager] Player Data Load Failed ," + e);
            }
        }
        else
        {
            Debug.Log("[Data Manager] Player Data Load Failed , There is none saved playerdata.");
        }
    }

    /// <summary>
    /// 플레이어데이터 save
    /// </summary>
    public void SavePlayerData()
    {
        Debug.Log("[DataManager] Saving Player Data.");
        string json = JsonUtility.ToJson(playerData);
        ObscuredPrefs.SetString("PlayerData", json);
        Debug.Log("[DataManager] Player Data Saved.");
    }

    /// <summary>
    /// 플레이어데이터 리셋
    /// </summary>
    public void ResetPlayerData()
    {
        Debug.Log("[DataManager] Reset playerdata.");
        // DeleteAll wipes every ObscuredPrefs key, not only PlayerData.
        ObscuredPrefs.DeleteAll();
        playerData = System.Activator.CreateInstance(playerDataType);
        SavePlayerData();
    }
}
