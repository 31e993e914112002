/*
 * Lab entry button that decides every frame whether to show a notice icon and a bubble. The icon
 * appears when coins cover the next bar-size or missile upgrade. The bubble appears only on the
 * home or result screen, and only while no overlay or other panel is open.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class LabButton : UIButton
{
    public Image NoticeIcon;
    public GameObject bubble;

    // Start is called before the first frame update
    void Start()
    {

        NoticeIcon.transform.DOLocalMoveY(10, 0.5f).SetRelative().SetEase(Ease.InOutSine).SetLoops(-1, LoopType.Yoyo);
    }

    void Update()
    {

        NoticeIcon.gameObject.SetActive(false);
        // The price is the base price plus the per-level price times the current level: with base
        // 100, step 50 and level 2, 200 coins are needed. Levels above 10 never light the icon.
        if(GameController.Instance.Coin >= (GameController.Instance.balanceData.barSizeUpgradeBasePrice + GameController.Instance.balanceData.barSizeUpgradePrice * GameController.Instance.Data.barLevel) && GameController.Instance.Data.barLevel <= 10)
            NoticeIcon.gameObject.SetActive(true);
        
        if(GameController.Instance.Coin >= (GameController.Instance.balanceData.missileUpgradeBasePrice + GameController.Instance.balanceData.missileUpgradePrice * GameController.Instance.Data.missileLevel) && GameController.Instance.Data.missileLevel <= 10)
            NoticeIcon.gameObject.SetActive(true);

        // Both the icon and the bubble are set from scratch each frame, so neither stays on after
        // the screen changes.
        if(GameController.Instance.ui.homeUI.Visible || GameController.Instance.ui.resultUI.Visible)
        {
            if(!GameController.Instance.ui.newGiftBagUI.Visible&& !GameController.Instance.ui.newGoldBagUI.Visible && !GameController.Instance.ui.infoUI.Visible && !GameController.Instance.ui.redeemCodeUI.Visible)
                bubble.SetActive(true);
            else
            {
                bubble.SetActive(false);
            }
        }
        else
        {
            bubble.SetActive(false);
            return;
        }
        // These checks run only when the early return above was not taken, and they can only turn
        // the bubble off.
        if(GameController.Instance.ui.challengeUI.Visible)
        {
            bubble.SetActive(false);
        }
        if(GameController.Instance.ui.shopUI.Visible)
        {
            bubble.SetActive(false);
        }
        if(GameController.Instance.ui.labUI.Visible)
            {
                bubble.SetActive(false);
            }
    }
}
