/*
 * One entry in the quick-item shop. A click broadcasts this button through Messenger so a listener
 * can handle the purchase. Every frame, Update shows or hides the upgrade badges from the current
 * skin data. It also falls back from ad payment to coin payment when no rewarded video is
 * available, and sets the free badge and button interactivity to match.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class QuickItemButton : MonoBehaviour
{
    public const string ON_QUICK_ITEM_CLICKED = "OnQuickItemClicked";
    public QuickItemType quickItemType;
    public Item.ItemType itemType;
    public CanvasGroup canvasGroup;
    public Image coinIcon;
    public TextMeshProUGUI coinText;
    public Free free;
    public Button button;
    public PowerUp powerUp;
    public ItemDuration itemDuration;
    public Image itemIcon;


    private void Start()
    {
        // The coin price comes from balance data once at Start, so later changes to the price are
        // not shown.
        coinText.text = GameController.Instance.balanceData.quickItemPrice.ToString();
        button.onClick.AddListener(OnButtonClicked);
    }

    private void OnButtonClicked()
    {
        // Sends this instance, so the listener can read its quickItemType and itemType.
        Messenger.Broadcast(ON_QUICK_ITEM_CLICKED, this);
    }

    private void Update()
    {
        if (GameController.Instance.CurrentSkinData.itemDurationUpgrade > 0)
        {
            itemDuration.gameObject.SetActive(true);
            itemDuration.text.text = "+" + GameController.Instance.CurrentSkinData.itemDurationUpgrade.ToString();
        }
        else
        {
            itemDuration.gameObject.SetActive(false);

        }
        if (GameController.Instance.CurrentSkinData.shootPowerUpgrade > 0)
        {
            powerUp.gameObject.SetActive(true);
            powerUp.text.text = "+" + GameController.Instance.CurrentSkinData.shootPowerUpgrade.ToString();
        }
        else
        {
            powerUp.gameObject.SetActive(false);

        }
        // Once switched to Coin, the button stays a coin purchase until QuickItemUI.OnEnable
        // assigns the types again.
        if (quickItemType == QuickItemType.Ad && !GameController.Instance.adsManager.GetRewardedVideoAvailable())
        {
            quickItemType = QuickItemType.Coin;
        }
        if (quickItemType == QuickItemType.Coin)
        {
            free.gameObject.SetActive(false);
            // When paid with coins, the free badge is hidden and the button stays clickable.
            free.Enabled = false;
            button.enabled = true;
        }
        else
        {
            free.gameObject.SetActive(true);
            free.Enabled = GameController.Instance.adsManager.GetRewardedVideoAvailable();
            button.enabled = GameController.Instance.adsManager.GetRewardedVideoAvailable();
        }

    }
}
