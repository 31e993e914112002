/*
 * Opens the redeem-code UI when its button is clicked.
 */
using UnityEngine;
using UnityEngine.UI;

public class RedeemCodeButton : MonoBehaviour
{

    public UIButton uiButton;
    Image image;

    void Awake()
    {
        image = GetComponent<Image>();
        uiButton.OnButtonClicked = () => { GameController.Instance.ui.redeemCodeUI.Show(); };
    }

	void FixedUpdate ( )
    {
        
    }
}
