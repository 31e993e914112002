/*
 * In-game button for one quick item type. It shows the saved count for its type, or an open-shop
 * icon when the count is below one. A click in the Playing state applies the item through
 * ProcessItem and spends one. With no items, the click opens the quick-item popup, which pauses
 * the game. ProcessItem cancels any timed effect still running on the bar or on this button,
 * resets the bar and snakes, then starts the new effect. Each effect lasts its balance-data
 * duration plus the skin's itemDurationUpgrade, and a delayed call undoes it at the end.
 */
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class UseItemButton : MonoBehaviour {

    public Item.ItemType itemType;
    public CanvasGroup canvasGroup;
    public Image openQuick;
    public TextMeshProUGUI itemNumText;
    public Button button;

    private void Start()
    {
        // The item type's integer value is its index into quickItemNums.
        itemNumText.text = GameController.Instance.Data.quickItemNums[(int)itemType].ToString();
        button.onClick.AddListener(OnButtonClicked);
    }

    private void Update()
    {
        // Checked every frame, so counts changed elsewhere, such as by QuickItems.ItemChildAdd,
        // show up without a direct call.
        if (GameController.Instance.Data.quickItemNums[(int)itemType] < 1)
        {
            CheckItemNum(false);
        }
        else
        {
            CheckItemNum(true);
        }
    }

    private void OnButtonClicked()
    {
        // Clicks in Ready are ignored, even when the count is zero, so the shop cannot open then.
        if (GameController.Instance.currentState == GameState.Ready)
        {
            return;
        }
        if (GameController.Instance.Data.quickItemNums[(int)itemType] < 1)
        {
            GameController.Instance.ui.quickItemUI.Show();
        }
        else if (GameController.Instance.currentState == GameState.Playing)
        {
            ProcessItem(itemType);
            // The count drops only after the effect has been applied, and only in the Playing
            // state.
            GameController.Instance.Data.quickItemNums[(int)itemType]--;
            itemNumText.text = GameController.Instance.Data.quickItemNums[(int)itemType].ToString();
        }
    }

    public void ProcessItem(Item.ItemType itemType)
    {
        Bar bar = GameController.Instance.bar;
        // The sound and sparkle play before the state check, so they still fire when the call
        // returns early.
        GameController.Instance.soundManager.PlaySound("Item");
        GameController.Instance.effectManager.PlayEffect("Sparkling", GameController.Instance.bar.transform.position);
        if (GameController.Instance.currentState != GameState.Playing) return;
        // Kills pending delayed calls owned by the bar and by this button, so an earlier item's
        // revert cannot end the new effect early.
        DelayedCaller.KillOf(bar);
        DelayedCaller.KillOf(this);
        bar.ClearItemMode();
        foreach (Snake snake in GameController.Instance.snakes)
        {
            snake.FeverMode = false;
        }
        bar.Blink();
        switch (itemType)
        {
            case Item.ItemType.Bar:
                // Tweens the bar width to the base size times barWideRatio over 0.3 s. For
                // example, a barSize of 2 and a ratio of 1.5 give 3.
                DOTween.To(() => bar.Size, x => bar.Size = x, GameController.Instance.Data.barSize * GameController.Instance.balanceData.barWideRatio, 0.3f).SetEase(Ease.OutSine);
                // The indicator timer and the revert below use the same sum, e.g. a
                // barItemDuration of 5 plus an upgrade of 2 gives 7 s.
                GameController.Instance.ui.playUI.itemIndicator.SetTimer(GameController.Instance.balanceData.barItemDuration + GameController.Instance.CurrentSkinData.itemDurationUpgrade);
                DelayedCaller.DelayedCall(this, GameController.Instance.balanceData.barItemDuration + GameController.Instance.CurrentSkinData.itemDurationUpgrade, () =>
                {
                    // Shrinks back to the saved base size, not to the size the bar had before the
                    // item.
                    DOTween.To(() => bar.Size, x => bar.Size = x, GameController.Instance.Data.barSize, 0.3f).SetEase(Ease.InSine);
                });

                break;

            case Item.ItemType.Fever:
                // Fever is turned on for every snake present now. The revert turns it off for
                // every snake present when the time is up.
                foreach (Snake snake in GameController.Instance.snakes)
                {
                    snake.FeverMode = true;
                }
                GameController.Instance.ui.playUI.itemIndicator.SetTimer(GameController.Instance.balanceData.feverItemDuration + GameController.Instance.CurrentSkinData.itemDurationUpgrade);
                DelayedCaller.DelayedCall(this, GameController.Instance.balanceData.feverItemDuration + GameController.Instance.CurrentSkinData.itemDurationUpgrade, () =>
                {
                    foreach (Snake snake in GameController.Instance.snakes)
                    {
                        snake.FeverMode = false;
                    }
                });
                break;

            case Item.ItemType.Shoot:
                GameController.Instance.bar.ShootMode = true;
                GameController.Instance.ui.playUI.itemIndicator.SetTimer(GameController.Instance.balanceData.shootItemDuration + GameController.Instance.CurrentSkinData.itemDurationUpgrade);
                DelayedCaller.DelayedCall(this, GameController.Instance.balanceData.shootItemDuration + GameController.Instance.CurrentSkinData.itemDurationUpgrade, () =>
                {
                    GameController.Instance.bar.ShootMode = false;
                });
                break;

            case Item.ItemType.Snake:
                // Adds a snake with a random skin. It gets no timer and no revert.
                GameController.Instance.AddSnake(GameController.Instance.GetRandomSkinData());
                break;

            default:
                break;
        }
    }

    /// <summary>
    /// Shows either the count label or the open-shop icon, never both.
    /// </summary>
    public void CheckItemNum(bool hasItems)
    {
        if (hasItems)
        {
            openQuick.gameObject.SetActive(false);
            itemNumText.gameObject.SetActive(true);
        }
        else
        {
            openQuick.gameObject.SetActive(true);
            itemNumText.gameObject.SetActive(false);
        }
    }
}
