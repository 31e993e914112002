/*
 * Applies a collected item to the bar and snakes. The previous item's effect is cancelled first,
 * so one timed effect runs at a time. Each timed effect sets the indicator timer and schedules its
 * own undo through DelayedCaller keyed on this component, which the next pickup kills. Durations
 * are the balance value plus the current skin's item duration upgrade.
 */
using UnityEngine;
using DG.Tweening;

public class OnItemCollected : MonoBehaviour {
    void Awake() {
        Messenger.AddListener<Item>("OnItemCollected", Execute);
    }

    void Execute(Item item) {
        // Short-cut
        Bar bar = GameController.Instance.bar;

        GameController.Instance.soundManager.PlaySound("Item");
        GameController.Instance.effectManager.PlayEffect("Sparkling", GameController.Instance.bar.transform.position);
        // The item object is destroyed even outside play; only its effect is skipped.
        Destroy(item.gameObject);

        if (GameController.Instance.currentState != GameState.Playing) {
            return;
        }

        // Dropping pending calls for the bar and this listener removes the earlier item's
        // scheduled undo, so it cannot end an effect the new item just started.
        DelayedCaller.KillOf(bar);
        DelayedCaller.KillOf(this);
        bar.ClearItemMode();

        // Fever is cleared for every pickup; the Fever case switches it back on.
        foreach (Snake snake in GameController.Instance.snakes) {
            snake.FeverMode = false;
        }

        // Blink
        bar.Blink();

        switch (item.itemType) {
            case Item.ItemType.Bar:  // Bar 사이즈 조정 모드
                DOTween.To(delegate () {
                    return bar.Size;
                }, delegate (float x) {
                    bar.Size = x;
                }, GameController.Instance.Data.barSize * GameController.Instance.balanceData.barWideRatio, 0.3f).SetEase(Ease.OutSine);

                GameController.Instance.ui.playUI.itemIndicator.SetTimer(GameController.Instance.balanceData.barItemDuration + GameController.Instance.CurrentSkinData.itemDurationUpgrade);

                // When the timer ends, the bar eases back to the stored base size.
                DelayedCaller.DelayedCall(this, GameController.Instance.balanceData.barItemDuration + GameController.Instance.CurrentSkinData.itemDurationUpgrade, delegate () {
                    DOTween.To(delegate () {
                        return bar.Size;
                    }, delegate (float x) {
                        bar.Size = x;
                    }, GameController.Instance.Data.barSize, 0.3f).SetEase(Ease.InSine);
                });
                break;
            case Item.ItemType.Fever:
                foreach (Snake snake in GameController.Instance.snakes) {
                    snake.FeverMode = true;
                }
                GameController.Instance.ui.playUI.itemIndicator.SetTimer(GameController.Instance.balanceData.feverItemDuration + GameController.Instance.CurrentSkinData.itemDurationUpgrade);
                DelayedCaller.DelayedCall(this, GameController.Instance.balanceData.feverItemDuration + GameController.Instance.CurrentSkinData.itemDurationUpgrade, delegate () {
                    foreach (Snake snake in GameController.Instance.snakes) {
                        snake.FeverMode = false;
                    }
                });
                break;
            case Item.ItemType.Shoot:
                GameController.Instance.bar.ShootMode = true;
                GameController.Instance.ui.playUI.itemIndicator.SetTimer(GameController.Instance.balanceData.shootItemDuration + GameController.Instance.CurrentSkinData.itemDurationUpgrade);
                DelayedCaller.DelayedCall(this, GameController.Instance.balanceData.shootItemDuration + GameController.Instance.CurrentSkinData.itemDurationUpgrade, delegate () {
                    GameController.Instance.bar.ShootMode = false;
                });
                break;
            // Adds a snake with a random skin; this effect has no timer or undo.
            case Item.ItemType.Snake:  // Snake 추가
                        GameController.Instance.AddSnake(GameController.Instance.GetRandomSkinData());
                break;
        }
    }
}
