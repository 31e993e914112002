/*
 * Drives the end-of-round screen for both modes. Start wires every button: a rewarded ad, a free
 * coin reward, restart, next challenge, and three exits back to the home screen. ShowNormalResult
 * and ShowChallengeResult each begin with HideAll, switch on only the elements their case needs,
 * and then call Fade. ResultRewardCoin computes resultCoin during a normal result, and that amount
 * is paid out by both the free reward button and a successful ad.
 */
using System;
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Random = UnityEngine.Random;

public class ResultUI : UIComponent
{
    public Image succeedImg;
    public Image failedImg;
    public TextMeshProUGUI nextText;
    public TextMeshProUGUI retryText;
    public TextMeshProUGUI bestScore;
    public TextMeshProUGUI newRecord;
    public TextMeshProUGUI currentScore;
    public UIButton playButton;
    public UIButton restartButton;
    public UITextButton adsButton;
    public RectTransform squareBannerGuide;
    public ButtonHolder buttonHolder;
    public UIButton backButton;
    public UIButton getRewardBtn;

    public ChallengeButton challengeButton;
    public LabButton labButton;

    public SnakeDisplayer snakeDisplayer;

    /// <summary>
    /// Coins for the last normal round. Only ResultRewardCoin sets it, so it keeps its old value
    /// when a round ends with a score of 0.
    /// </summary>
    private int resultCoin;
    public TextMeshProUGUI coinText;

    public GameObject sparkling;
    public GameObject sparkling2;
    // Use this for initialization
    void Start()
    {
        // The restore button in the holder is hidden once at start and is not shown again here.
        buttonHolder.restoreButton.gameObject.SetActive(false);

        adsButton.OnButtonClicked = () =>
        {
            // Disabled at once, and re-enabled only by the failure callback below.
            adsButton.Enabled = false;
            // 记录看广告获取奖励成功的数量
            TalkingDataEvent.UpLoadTDEvent("snake_videoad2", "Event");

            GameController.Instance.ui.Block();
            // Both callbacks are replaced on each click, before the video is requested. On
            // success, resultCoin is paid again and the ads button is hidden. On failure, the
            // button is re-enabled. Both paths release the UI block.
            GameController.Instance.adsManager.OnAdsSucceed = () =>
            {
                ShowNoButton();
                GameController.Instance.ui.coinReceiverUI.Receive(resultCoin);
                GameController.Instance.ui.DisBlock();
            };
            GameController.Instance.adsManager.OnAdsFailed = () =>
            {
                adsButton.Enabled = true;
                GameController.Instance.ui.DisBlock();
            };
            // The video is requested 0.1 s later, once the block and callbacks are in place.
            DelayedCaller.DelayedCall(0.1f, () =>
            {
                GameController.Instance.adsManager.ShowRewardedVideo(AdsManager.VideoType.adsVideo);
            });
        };

        getRewardBtn.OnButtonClicked = () =>
        {
            // The payout is delayed 0.2 s, but the button is hidden immediately so it cannot be
            // pressed twice.
            DelayedCaller.DelayedCall(0.2f, () =>
            {
                GameController.Instance.ui.coinReceiverUI.Receive(resultCoin);
            },false,true);
            getRewardBtn.gameObject.SetActive(false);

            // 当获取奖励后再显示看广告的按钮
            adsButton.gameObject.SetActive(GameController.Instance.adsManager.GetRewardedVideoAvailable());
            adsButton.Enabled = true;
        };

        restartButton.OnButtonClicked = () =>
        {
            // 记录重新开始的数量
            TalkingDataEvent.UpLoadTDEvent("replay", "Event");

            GameController.Instance.ui.Block();
            GameController.Instance.hasWatched = false;

            // Outside random mode, a random special skin is picked for the next round when any
            // exist. Random.Range with ints excludes the upper bound, so with 3 skins the index is
            // 0, 1 or 2.
            if (!GameController.Instance.isRandom)
            {
                if (GameController.Instance.Data.SpecialSkinItemList.Count > 0)
                {
                    GameController.Instance.CurrentSkinData =
                        GameController.Instance.Data.SpecialSkinItemList[
                            Random.Range(0, GameController.Instance.Data.SpecialSkinItemList.Count)];
                }
            }

            // After 0.2 s the game is reset first, then the mode that just ended starts again;
            // challenge mode restarts the same challengeDataItem.
            DelayedCaller.DelayedCall(0.2f, () =>
            {
                Messenger.Broadcast("DoReset");
                if (GameController.Instance.currentMode == GameMode.Normal)
                {
                    Messenger.Broadcast("DoStartNormalMode");
                }
                else
                {
                    Messenger.Broadcast("DoStartChallengeMode", GameController.Instance.challengeDataItem);
                }
            });
        };




        playButton.OnButtonClicked = () =>
        {
            GameController.Instance.ui.Block();
            GameController.Instance.hasWatched = false;

            DelayedCaller.DelayedCall(0.2f, () =>
            {
                Messenger.Broadcast("DoReset");
                // The next challenge is the one at index challengeCleared. ShowChallengeResult
                // only shows this button when that index is below items.Length, so it stays in
                // range.
                GameController.Instance.challengeDataItem = GameController.Instance.challengeData.items[GameController.Instance.Data.challengeCleared];
                Messenger.Broadcast("DoStartChallengeMode", GameController.Instance.challengeDataItem);
            });
        };


        //挑战模式(从ResultUI界面进入)
        challengeButton.OnButtonClicked = () =>
        {
            //记录进入挑战模式的人数
            TalkingDataEvent.UpLoadTDEvent("Level_mode2", "Event");
            // The challenge and lab buttons follow the same pattern: block input, show the target
            // panel, and after 0.5 s hide this screen, show the home screen and unblock.
            GameController.Instance.ui.Block();
            GameController.Instance.ui.challengeUI.Show();
            DelayedCaller.DelayedCall(0.5f, () =>
            {
                GameController.Instance.ui.resultUI.Hide();
                GameController.Instance.ui.homeUI.Show();
                GameController.Instance.ui.DisBlock();
            });
        };

        //万用道具(从ResultUI界面进入)
        labButton.OnButtonClicked = () =>
        {
            //记录进入LAB的人数
            TalkingDataEvent.UpLoadTDEvent("LAB2", "Event");
            GameController.Instance.ui.Block();
            GameController.Instance.ui.labUI.Show();
            DelayedCaller.DelayedCall(0.5f, () =>
            {
                GameController.Instance.ui.resultUI.Hide();
                GameController.Instance.ui.homeUI.Show();
                GameController.Instance.ui.DisBlock();
            });
        };

        // 退出(返回)
        backButton.OnButtonClicked = () =>
        {
            // Back does what the challenge button does, including showing the challenge panel, but
            // sends no analytics event.
            GameController.Instance.ui.Block();
            GameController.Instance.ui.challengeUI.Show();
            DelayedCaller.DelayedCall(0.5f, () =>
            {
                GameController.Instance.ui.resultUI.Hide();
                GameController.Instance.ui.homeUI.Show();
                GameController.Instance.ui.DisBlock();
            });
        };

    }

    // 没有按钮可以显示
    public void ShowNoButton()
    {
        // Same effect as ShowNoadsButton: only the ads button is hidden.
        adsButton.gameObject.SetActive(false);
    }

    // 广告按钮的隐藏
    public void ShowNoadsButton()
    {
        adsButton.gameObject.SetActive(false);
    }

    // 广告按钮的显示
    public void ShowAdsButton()
    {
        // Also re-enables the button, because the ad click handler leaves it disabled after a
        // successful ad.
        adsButton.gameObject.SetActive(true);
        adsButton.Enabled = true;
    }

    // 正常模式结果显示
    public void ShowNormalResult(bool isNewRecord)
    {
        // HideAll clears whatever the previous result left visible before this case's elements are
        // switched on.
        HideAll();
        restartButton.gameObject.SetActive(true);
        currentScore.gameObject.SetActive(true);

        if (isNewRecord)
        {
            newRecord.gameObject.SetActive(true);
            bestScore.gameObject.SetActive(false);
        }
        else
        {
            newRecord.gameObject.SetActive(false);
            bestScore.gameObject.SetActive(true);
        }

        // A zero score gives no reward button and skips ResultRewardCoin, so coinText keeps its
        // old value.
        if (GameController.Instance.Score > 0)
        {
            getRewardBtn.gameObject.SetActive(true);
            ResultRewardCoin();
        }


        bestScore.text = GameController.Instance.Data.bestScore.ToString();
        currentScore.text = GameController.Instance.Score.ToString();
        Fade(1.0f, 0.1f, 0);
    }

    private void ResultRewardCoin()
    {
        // The rate applies to the whole score, not to bands. 40 gives 80, 80 gives floor(180.0) =
        // 180, and 101 gives floor(252.5) = 252. Crossing a threshold jumps the total: 50 gives
        // 100, but 51 gives floor(114.75) = 114.
        if (GameController.Instance.Score <= 50)
        {
            resultCoin = GameController.Instance.Score * 2;
        }
        else if (GameController.Instance.Score <= 100)
        {
            resultCoin = (int)Math.Floor(GameController.Instance.Score * 2.25f);
        }
        else
        {
            resultCoin = (int)Math.Floor(GameController.Instance.Score * 2.5f);
        }
        coinText.text ="+" + resultCoin;
    }

    // 挑战模式结果显示
    public void ShowChallengeResult(bool isSuccess)
    {
        HideAll();
        if (isSuccess)
        {
            // On success the snake is shown at the challenge's goal level; on failure it is shown
            // at its start level. Both use the current skin.
            snakeDisplayer.Setup(GameController.Instance.challengeDataItem.goalLevel, GameController.Instance.CurrentSkinData);
            succeedImg.gameObject.SetActive(true);
            nextText.gameObject.SetActive(true);
            playButton.gameObject.SetActive(true);
            // Once every challenge is cleared there is no next one, so the next label and play
            // button are hidden again.
            if (GameController.Instance.Data.challengeCleared >= GameController.Instance.challengeData.items.Length)
            {
                nextText.gameObject.SetActive(false);
                playButton.gameObject.SetActive(false);
            }
        }
        else
        {
            snakeDisplayer.Setup(GameController.Instance.challengeDataItem.startLevel, GameController.Instance.CurrentSkinData);
            failedImg.gameObject.SetActive(true);
            retryText.gameObject.SetActive(true);
            restartButton.gameObject.SetActive(true);
        }

        backButton.gameObject.SetActive(true);
        snakeDisplayer.gameObject.SetActive(true);
        Fade(1.0f, 0.1f, 0);
    }

    private void HideAll()
    {
        succeedImg.gameObject.SetActive(false);
        failedImg.gameObject.SetActive(false);
        nextText.gameObject.SetActive(false);
        retryText.gameObject.SetActive(false);
        playButton.gameObject.SetActive(false);
        restartButton.gameObject.SetActive(false);
        currentScore.gameObject.SetActive(false);
        newRecord.gameObject.SetActive(false);
        bestScore.gameObject.SetActive(false);
        backButton.gameObject.SetActive(false);
        snakeDisplayer.gameObject.SetActive(false);
        getRewardBtn.gameObject.SetActive(false);
        adsButton.gameObject.SetActive(false);
    }
    /// <summary>
    /// Only the button holder is reset; the Show methods control which result elements are visible.
    /// </summary>
    public override void Reset()
    {
        buttonHolder.Reset();
    }
}
