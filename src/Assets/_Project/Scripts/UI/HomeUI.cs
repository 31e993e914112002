/*
 * Home screen: wires the play, no-ads, info, challenge and lab buttons, picks the title image for
 * the current language each frame, and lets Escape exit the app when no overlay is open. Play may
 * choose a skin, then broadcasts ON_HOME_PLAY_CLICKED. Challenge and lab call Block, show their
 * panel, hide this screen by setting Alpha to 0, and call DisBlock 0.5 s later. Reset refreshes
 * the best score and the button holder.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;


public class HomeUI : UIComponent
{
    public const string ON_HOME_PLAY_CLICKED = "OnHomePlayClicked";

    public Image title;
    public Image titleChineseSimplified;
    public Image titleChineseTraditional;
    public TMPro.TextMeshProUGUI bestScore;
    public UIButton playButton;
    public UIButton noadsButton;
    public UIButton infoButton;
    public ChallengeButton challengeButton;
    public LabButton labButton;
    public ButtonHolder buttonHolder;

    // Start is called before the first frame update
    void Start()
    {
        // On the home screen the shared button holder shows the free-gift button and hides the
        // home and restore buttons.
        buttonHolder.homeButton.gameObject.SetActive(false);
        buttonHolder.freeGiftButton.gameObject.SetActive(true);
        buttonHolder.restoreButton.gameObject.SetActive(false);
        title.transform.DOLocalMoveY(15, 0.6f).SetRelative().SetEase(Ease.InOutSine).SetLoops(-1, LoopType.Yoyo);
        playButton.OnButtonClicked = () => {
            TalkingDataEvent.UpLoadTDEvent("play", "Event");
            // When isRandom is off and special skins exist, one is picked at random. Random.Range
            // with int arguments excludes its upper bound, so any index from 0 to Count-1 can come
            // up. An empty list leaves the current skin unchanged.
            if(!GameController.Instance.isRandom&& GameController.Instance.Data.SpecialSkinItemList.Count > 0)
            {
                GameController.Instance.CurrentSkinData = GameController.Instance.Data.SpecialSkinItemList[UnityEngine.Random.Range(0, GameController.Instance.Data.SpecialSkinItemList.Count)];
            }
            Messenger.Broadcast(ON_HOME_PLAY_CLICKED);
        };

        noadsButton.OnButtonClicked = () => {
            GameController.Instance.ui.Block();
            DelayedCaller.DelayedCall(0.5f, () => {
				// The first product in the list is the one bought, and DisBlock runs right after
				// PurchaseProduct returns.
				GameController.Instance.purchaseManager.PurchaseProduct(GameController.Instance.purchaseManager.productDatas[0]);
                GameController.Instance.ui.DisBlock();
            });
        };

        infoButton.OnButtonClicked = () => {
            GameController.Instance.ui.infoUI.Show();
        };

        challengeButton.OnButtonClicked = () => {
			TalkingDataEvent.UpLoadTDEvent("Level_mode1", "Event");
            GameController.Instance.ui.Block();
            GameController.Instance.ui.challengeUI.Show();
            Alpha = 0f;
            DelayedCaller.DelayedCall(0.5f, () => {
                GameController.Instance.ui.DisBlock();
            });

        };

        labButton.OnButtonClicked = () => {
			TalkingDataEvent.UpLoadTDEvent("LAB1", "Event");
            GameController.Instance.ui.Block();
            GameController.Instance.ui.labUI.Show();
            Alpha = 0f;
            DelayedCaller.DelayedCall(0.5f, () => {
                GameController.Instance.ui.DisBlock();
            });

        };
    }

    void Update()
    {
        // Escape quits only while this screen is active and the info, redeem-code, gift-bag and
        // gold-bag overlays are all at alpha 0. Pressing it with one of those overlays open does
        // not exit.
        if(Input.GetKeyDown(KeyCode.Escape) && gameObject.activeInHierarchy &&
             GameController.Instance.ui.infoUI.Alpha == 0  && GameController.Instance.ui.redeemCodeUI.Alpha == 0
             && GameController.Instance.ui.newGiftBagUI.Alpha == 0  && GameController.Instance.ui.newGoldBagUI.Alpha == 0)
        {
            UnityHelper.Unity_ExitApp();
        }
        

        // All three titles are hidden and one is shown again each frame, so a language change
        // appears on the next frame. Chinese and ChineseSimplified share the simplified title.
        title.gameObject.SetActive(false);
        titleChineseSimplified.gameObject.SetActive(false);
        titleChineseTraditional.gameObject.SetActive(false);
        if(GameController.Instance.Language == GameLanguage.ChineseSimplified || GameController.Instance.Language == GameLanguage.Chinese)
            titleChineseSimplified.gameObject.SetActive(true);
        else if(GameController.Instance.Language == GameLanguage.ChineseTraditional)
            titleChineseTraditional.gameObject.SetActive(true);
        else
            title.gameObject.SetActive(true);
    }

    public override void Show()
    {
        base.Show();
        // The no-ads button snaps to y 274 and, after 0.5 s, slides linearly to 0.85 times the
        // negated safe-area y. With a safe-area y of 100 it ends at -85.
        noadsButton.GetComponent<RectTransform>().DOAnchorPosY(274, 0);
        noadsButton.GetComponent<RectTransform>().DOAnchorPosY(-Screen.safeArea.y*0.85f, 0.5f).SetEase(Ease.Linear).SetDelay(0.5f);
    }

    public override void Reset()
    {
        bestScore.text = GameController.Instance.Data.bestScore.ToString();
        buttonHolder.Reset();
    }
    

}
