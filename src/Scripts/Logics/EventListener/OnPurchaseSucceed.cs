/*
 * Routes a successful purchase by product type. No-ads and snake packs are forwarded as messages,
 * coins are forwarded with their value, and gift and gold packs are granted here. Player data is
 * saved at the end of every purchase that passes the owned check.
 */
using UnityEngine;

public class OnPurchaseSucceed : MonoBehaviour {
    public const string ON_NOADS_PURCHASED = "OnNoadsPurchased";
    public const string ON_SNAKEPACK_PURCHASED = "OnSnakePackPurchased";
    /// <summary>
    /// Spelled "OnCoinPurhased", so the coin listener must register that exact string.
    /// </summary>
    public const string ON_COIN_PURCHASED = "OnCoinPurhased";

    void Awake() {
        Messenger.AddListener<ProductData>("OnPurchaseSucceed", Execute);
    }

    void Execute(ProductData productData) {
        // Already owned products return before anything is granted or saved; pack product ids 1 to
        // 3 map to purchase flags 0 to 2.
        if ((productData.ProductID == "snakebs_noads" && GameController.Instance.Data.noads) ||
            (productData.ProductID == "snakebs_pack_1" && GameController.Instance.Data.snakePack0Purchased) ||
            (productData.ProductID == "snakebs_pack_2" && GameController.Instance.Data.snakePack1Purchased) ||
            (productData.ProductID == "snakebs_pack_3" && GameController.Instance.Data.snakePack2Purchased)
           )
            return;

        Debug.Log("[OnPurchaseSucceed] Receipt Payload : " + productData.receiptPayload);
        Debug.Log("[OnPurchaseSucceed] signature : " + productData.signature);

        // The type checks are separate ifs, but one type string can match only one of them.
        if (productData.type == "noads")
        {
            Messenger.Broadcast(ON_NOADS_PURCHASED);
        }

        if (productData.type == "coin")
        {
            Messenger.Broadcast(ON_COIN_PURCHASED, productData.value);
        }

        if (productData.type == "snakepack")
        {
            Messenger.Broadcast(ON_SNAKEPACK_PURCHASED, productData.value);
        }

        // Gift pack: hides its UI, clears the gift button flag, adds 500 coins and starts a skin
        // roll with input blocked for two seconds.
        if (productData.type == "giftpack")
        {
            GameController.Instance.ui.newGiftBagUI.Hide();
            GameController.Instance.Data.haveGiftBtn = false;
            GameController.Instance.Coin += 500;
            GameController.Instance.ui.Block();
            GameController.Instance.ui.skinPopupUI.Show();
            // When the roll ends, the rolled skin is unlocked in the Tier3 shop category, added to
            // that tier's unlocked list, counted and saved.
            GameController.Instance.ui.skinPopupUI.OnRollFinished = skinData => {
                int tierIndex = (int)SkinTier.Tier3;
                GameController.Instance.ui.shopUI.shopCategoryHolder.GetShopCategory(tierIndex).UnlockSkin(skinData);
                GameController.Instance.ui.shopUI.Setup();
                GameController.Instance.Data.unlockedSkins[tierIndex].Add(skinData.id);
                GameController.Instance.Data.unlockedSkin++;
                GameController.Instance.dataManager.SavePlayerData();
            };
            DelayedCaller.DelayedCall(2, GameController.Instance.ui.DisBlock);
            GameController.Instance.ui.shopUI.Reset();
        }

        if (productData.type == "goldPack")
        {
            GameController.Instance.ui.newGoldBagUI.Hide();
            GameController.Instance.Data.haveGoldBtn = false;
            // Stores the current UnbiasedTime as a string before granting 200 coins through the
            // receiver UI.
            GameController.Instance.Data.dialyGoldTime = UnbiasedTime.Instance.Now().ToString();
            GameController.Instance.ui.coinReceiverUI.Receive(200);
            GameController.Instance.ui.shopUI.Reset();
        }
        GameController.Instance.dataManager.SavePlayerData();
    }
}
