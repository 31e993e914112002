using System.Collections.Generic;
using UnityEngine;

public class ChallengeItemHolder : MonoBehaviour
{
    public GameObject challengeItemButtonPrefab;
    private List<ChallengeItemButton> buttons = new List<ChallengeItemButton>();

    public void Initialize(ChallengeData challengeData)
    {
        for (int i = 0; i < challengeData.items.Length; i++)
        {
            GameObject obj = Instantiate(challengeItemButtonPrefab);
            obj.name = "Stage" + (i + 1);
            obj.transform.SetParent(transform, false);
            obj.GetComponent<RectTransform>().anchoredPosition = new Vector2(-360f + i % 5 * 180f, -i / 5 * 180f);
            ChallengeItemButton button = obj.GetComponent<ChallengeItemButton>();
            button.Setup(challengeData.items[i]);
            buttons.Add(button);
        }
    }

    public void Refresh()
    {
        int cleared = GameController.Instance.Data.challengeCleared;
        for (int i = 0; i < buttons.Count; i++)
            buttons[i].SetState(i < cleared, i <= cleared);
    }
}
