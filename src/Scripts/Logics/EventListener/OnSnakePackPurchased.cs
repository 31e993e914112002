/*
 * Grants a snake pack's upgrades by index and saves them. The shop unlock and sound run before the
 * owned check, so an owned pack still triggers them, then returns without saving.
 */
using UnityEngine;

public class OnSnakePackPurchased : MonoBehaviour {
    void Awake() {
        Messenger.AddListener<int>("OnSnakePackPurchased", Execute);
    }

    void Execute(int index) {
        GameController.Instance.ui.shopUI.UnlockSnakePack(index);
        GameController.Instance.soundManager.PlaySound("Unlock");
        // Pack 0 adds 1 shoot power, pack 1 adds 2 item duration, pack 2 adds 2 shoot power and 5
        // item duration; each sets its flag so it is granted once.
        if (index == 0)
        {
            if (GameController.Instance.Data.snakePack0Purchased)
                return;
            GameController.Instance.Data.shootPowerUpgrade += 1;
            GameController.Instance.Data.snakePack0Purchased = true;
        }

        if (index == 1)
        {
            if (GameController.Instance.Data.snakePack1Purchased)
                return;
            GameController.Instance.Data.itemDurationUpgrade += 2;
            GameController.Instance.Data.snakePack1Purchased = true;
        }

        if (index == 2)
        {
            if (GameController.Instance.Data.snakePack2Purchased)
                return;
            GameController.Instance.Data.shootPowerUpgrade += 2;
            GameController.Instance.Data.itemDurationUpgrade += 5;
            GameController.Instance.Data.snakePack2Purchased = true;
        }
        GameController.Instance.dataManager.SavePlayerData();
    }
}
