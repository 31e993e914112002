/*
 * Toggles GameController.Haptic on click. Every physics step it shows the on or off sprite to
 * match, so changes made elsewhere also show.
 */
using UnityEngine;
using UnityEngine.UI;

public class HapticButton : MonoBehaviour
{

    public Sprite on;
    public Sprite off;
    public UIButton uiButton;
    Image image;

    void Awake()
    {
        image = GetComponent<Image>();
        uiButton.OnButtonClicked = () => { GameController.Instance.Haptic = !GameController.Instance.Haptic; };
    }

	void FixedUpdate ( )
    {
        if (GameController.Instance.Haptic)
        {
            image.sprite = on;
        }
        else
        {
            image.sprite = off;
        }
    }
}
