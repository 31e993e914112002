/*
 * Cancels delayed calls, resets the game and UI, hides all panels and shows this listener's panel
 * behind a fully opaque fader. Input stays blocked for 0.5 s, the length of the fade-in, then is
 * released.
 */
using UnityEngine;
using DG.Tweening;

public class OnStartTencent : MonoBehaviour {
    void Awake() {
        Messenger.AddListener("OnGameTencentShow", Execute);
    }

    void Execute() {
        // Remove all tweens
        DelayedCaller.KillEvery();

        GameController.Instance.Reset();
        GameController.Instance.ui.Reset();
        GameController.Instance.ui.HideAll();

        // Block all UI interaction
        GameController.Instance.ui.Block();
        // Alpha is set to 1 first so FadeIn starts from a fully covered screen.
        GameController.Instance.ui.fader.Alpha = 1;
        GameController.Instance.ui.tencentUI.Show();

        GameController.Instance.ui.fader.FadeIn(0.5f);

        DelayedCaller.DelayedCall(0.5f, delegate() {
            GameController.Instance.ui.DisBlock();
        });
    }
}
