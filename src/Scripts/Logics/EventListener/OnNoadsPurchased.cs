/*
 * Grants no-ads once: if the flag is already set it returns; otherwise it hides ads, sets the flag
 * and saves player data.
 */
using UnityEngine;

public class OnNoadsPurchased : MonoBehaviour {
    void Awake()
    {
        Messenger.AddListener("OnNoadsPurchased", Execute);
    }

    public void Execute()
    {
        if (GameController.Instance.Data.noads)
            return;

        GameController.Instance.soundManager.PlaySound("Unlock");
        GameController.Instance.HideAds();
        GameController.Instance.Data.noads = true;
        GameController.Instance.dataManager.SavePlayerData();
    }
}
