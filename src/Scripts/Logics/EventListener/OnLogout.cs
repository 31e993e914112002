/*
 * On logout, shows the sign-in button and hides the sign-out button in the info UI.
 */
using UnityEngine;

public class OnLogout : MonoBehaviour {
    void Awake() {
        Messenger.AddListener("OnLogout", Execute);
    }

    void Execute()
    {
        GameController.Instance.ui.infoUI.signinButton.gameObject.SetActive(true);
        GameController.Instance.ui.infoUI.signoutButton.gameObject.SetActive(false);
    }
}
