/*
 * Holds only inspector references to the game's UI panels, listed under the UI Components header.
 * Its field names match what other scripts reach through GameController.Instance.ui, such as
 * shopUI, coinUI and specialSkinUI.
 */
using UnityEngine;

public class UI : UIBase
{
    [Header("UI Components")]
    public PlayUI playUI;
    public CoinShopUI coinShopUI;
    public VideoRewardUI VideoRewardUI;
    public QuickItemUI quickItemUI;
    public ContinueUI continueUI;
    public ResultUI resultUI;
    public HomeUI homeUI;
    public ShopUI shopUI;
    public LabUI labUI;
    public ChallengeUI challengeUI;
    public ChallengeIconUI challengeIconUI;
    public DailyRewardUI dailyRewardUI;
    public SkinPopupUI skinPopupUI;
    public SpecialSkinUI specialSkinUI;
    public ChallengeUnlockUI challengeUnlockUI;
    public BarUnlockUI barUnlockUI;
    public CoinReceiverUI coinReceiverUI;
    public CoinUI coinUI;
    public InfoUI infoUI;
    public PauseUI pauseUI;
    public NewGiftBagUI newGiftBagUI;
    public NewGoldBagUI newGoldBagUI;
    public RedeemCodeUI redeemCodeUI;
    public ExitUI exitUI;
    public LoadingScreenUI loadingScreenUI;
    public TencentUI tencentUI;
}
