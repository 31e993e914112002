using System;
using TMPro;
using UnityEngine;

public class ItemIndicator : MonoBehaviour
{
    public TextMeshProUGUI text;
    private float remaining;

    public void SetTimer(float duration)
    {
        remaining = duration;
        text.text = ((int)Math.Ceiling(remaining)).ToString();
        gameObject.SetActive(true);
    }

    void Update()
    {
        remaining -= Time.deltaTime;
        GameState state = GameController.Instance.currentState;
        if (remaining <= 0f || state == GameState.Home || state == GameState.Ready)
            gameObject.SetActive(false);
        else
            text.text = ((int)Math.Ceiling(remaining)).ToString();
    }
}
