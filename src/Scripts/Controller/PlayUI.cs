/*
 * In-game HUD. It shows score, coins, level and a 3-2-1 countdown, and switches its layout between
 * normal mode and challenge mode. Reset fills coins and best score from saved data, hides the goal
 * and success banners, and zeroes the score. StartCount activates the object before starting the
 * countdown coroutine, because Unity cannot start a coroutine on an inactive GameObject. In
 * challenge mode the goal banner is visible only during the countdown. SetCoin, SetScore and
 * SetLevel each make their label pop to 1.5x and ease back to 1 over 0.5 s.
 */
using DG.Tweening;
using System.Collections;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class PlayUI : UIComponent
{
    public GameTextSet goalText;
    public GameTextSet successText;
    public TextMeshProUGUI score;
    public TextMeshProUGUI stage;
    public TextMeshProUGUI challengeScore;    
    public TextMeshProUGUI bestScore;
    public TextMeshProUGUI coins;
    public TextMeshProUGUI level;
    public TextMeshProUGUI count;
    public TextMeshProUGUI goal;
    public TextMeshProUGUI success;
    public DragGuide dragGuide;
    public ItemIndicator itemIndicator;
    public TouchListener touchListener;
    public BarController barController;
    [Header("GameText")]
    public GameTextSet stageGameTextData;
    [Header("GameFontData")]
    public GameFontData gameFontData;

    private void Awake()
    {
        // The countdown label stays at scale zero, and so invisible, until the coroutine scales
        // each digit up.
        count.transform.localScale = Vector3.zero;
    }

    public override void Reset()
    {
        coins.text = GameController.Instance.Coin.ToString();
        bestScore.text = GameController.Instance.Data.bestScore.ToString();
        goal.gameObject.SetActive(false);
        success.gameObject.SetActive(false);
        barController.Reset();
        score.text = "0";
    }

    public void StartCount()
    {
        if (!gameObject.activeSelf)
        {
            gameObject.SetActive(true);
        }
        StartCoroutine(StartCountCoroutine());
    }

    public void SetNormalMode()
    {
        score.gameObject.SetActive(true);
        bestScore.gameObject.SetActive(true);
        challengeScore.gameObject.SetActive(false);
        stage.gameObject.SetActive(false);
    }

    public void SetChallengeMode()
    {
        score.gameObject.SetActive(false);
        bestScore.gameObject.SetActive(false);
        challengeScore.gameObject.SetActive(true);
        stage.gameObject.SetActive(true);

        // Joins the stage label in the current font's language with the challenge index, e.g.
        // index 4 gives "<label> 4".
        stage.text = stageGameTextData.GetTextByFontData(gameFontData) + " " + GameController.Instance.challengeDataItem.index; 
        // Shows progress as start over goal, e.g. startLevel 2 and goalLevel 10 give "2/10".
        challengeScore.text = GameController.Instance.challengeDataItem.startLevel + "/" + GameController.Instance.challengeDataItem.goalLevel;
        
    }

    private IEnumerator StartCountCoroutine()
    {
        if (GameController.Instance.currentMode == GameMode.Challenge)
        {
            // The sprite tag inserts TextMeshPro sprite 1 before the goal count.
            goal.text = goalText.Text.ToUpper() + " : <sprite=1> x" + GameController.Instance.challengeDataItem.goalLevel;
            goal.gameObject.SetActive(true);
        }

        GameController.Instance.soundManager.PlaySound("Count");
        count.text = "3";
        // Each digit scales in over 0.1 s. The shrink tween waits 0.9 s, so it ends right as the 1
        // s wait finishes and the next digit appears.
        count.transform.DOScale(1, 0.1f).SetEase(Ease.OutSine);
        count.transform.DOScale(0, 0.1f).SetEase(Ease.InSine).SetDelay(0.9f);
        yield return new WaitForSeconds(1f);
        GameController.Instance.soundManager.PlaySound("Count");
        count.text = "2";
        count.transform.DOScale(1, 0.1f).SetEase(Ease.OutSine);
        count.transform.DOScale(0, 0.1f).SetEase(Ease.InSine).SetDelay(0.9f);
        yield return new WaitForSeconds(1f);
        GameController.Instance.soundManager.PlaySound("Count");
        count.text = "1";
        count.transform.DOScale(1, 0.1f).SetEase(Ease.OutSine);
        count.transform.DOScale(0, 0.1f).SetEase(Ease.InSine).SetDelay(0.9f);
        yield return new WaitForSeconds(1f);
        // The goal banner hides after the third second. Outside challenge mode it is already
        // hidden by Reset.
        goal.gameObject.SetActive(false);
    }

    public void ShowSuccess()
    {
        success.text = successText.Text.ToUpper() + " : <sprite=1> x" + GameController.Instance.challengeDataItem.goalLevel;
        success.gameObject.SetActive(true);
    }

    public void SetCoin(int value)
    {
        coins.text = value.ToString();
        coins.transform.localScale = new Vector3(1.5f, 1.5f, 1.5f);
        coins.transform.DOScale(1, 0.5f).SetEase(Ease.OutSine);
    }

    public void SetScore(int value)
    {
        score.text = value.ToString();
        score.transform.localScale = new Vector3(1.5f, 1.5f, 1.5f);
        score.transform.DOScale(1, 0.5f).SetEase(Ease.OutSine);
    }

    public void SetLevel(int value)
    {
        // The rich-text prefix draws a large bold X before the number, e.g. 3 gives a big "X" then
        // "3".
        level.text = "<size='50'><b>X</b></size>" + value;
        level.transform.localScale = new Vector3(1.5f, 1.5f, 1.5f);
        level.transform.DOScale(1, 0.5f).SetEase(Ease.OutSine);
    }
}
