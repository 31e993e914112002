/*
 * Toggles GameController.Sound on click. Every physics step it shows the on or off sprite to
 * match, so changes made elsewhere also show.
 */
using UnityEngine;
using UnityEngine.UI;

public class SoundButton : MonoBehaviour
{

    public Sprite on;
    public Sprite off;
    public UIButton uiButton;
    Image image;

    void Awake()
    {
        image = GetComponent<Image>();
        uiButton.OnButtonClicked = () => { GameController.Instance.Sound = !GameController.Instance.Sound; };
    }

	void FixedUpdate ( )
    {
        if (GameController.Instance.Sound)
        {
            image.sprite = on;
        }
        else
        {
           image.sprite = off;
        }
    }
}
