/*
 * Twinkling star: Awake gives it a random size from 0.2 to 0.8 and an endless linear spin, one
 * turn every 2 to 6 s in a random direction. Update flips its alpha between 1 and 0.5 every frame.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class UIStar : MonoBehaviour
{
    private Image image;

    private void Awake()
    {
        image = GetComponent<Image>();
        image.rectTransform.DOScale(Random.Range(0.2f, 0.8f), 0);
        image.rectTransform.DORotate(new Vector3(0, 0, (Random.value < 0.5 ? 360 : -360)), Random.Range(2f, 6f), RotateMode.LocalAxisAdd).SetEase(Ease.Linear).SetLoops(-1);
    }

    private void Update()
    {
        // A fresh white color is set each frame, so any tint on the Image is dropped.
        if(image.color.a == 1)
        {
            image.color = new Color(1, 1, 1, 0.5f);
        }
        else
        {
            image.color = new Color(1, 1, 1, 1);
        }
    }
}
