/*
 * UI component whose only override, Reset, makes it invisible by zeroing its alpha.
 */
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class TencentUI : UIComponent
{
    public override void Reset()
    {
        Alpha = 0f;
    }
}
