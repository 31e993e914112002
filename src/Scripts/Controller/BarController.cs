using System;
using UnityEngine;

public class BarController : MonoBehaviour
{
    public float fieldWidth = 10.64f;
    private bool dragging;
    private float lastX;

    public void Reset()
    {
        dragging = false;
        GameController.Instance.bar.X = 0f;
        GameController.Instance.ui.playUI.dragGuide.Show();
    }

    void Update()
    {
        PlayUI playUI = GameController.Instance.ui.playUI;
        GameState state = GameController.Instance.currentState;
        if (!playUI.touchListener.OnTouched || (state != GameState.Ready && state != GameState.Playing))
        {
            dragging = false;
            return;
        }
        float x = Input.mousePosition.x;
        if (dragging && x != lastX)
        {
            Bar bar = GameController.Instance.bar;
            float limit = (fieldWidth - bar.Size) * 0.5f;
            bar.X = Math.Clamp(bar.X + (x - lastX) * fieldWidth / Screen.width, -limit, limit);
            playUI.dragGuide.Hide();
        }
        dragging = true;
        lastX = x;
    }
}
