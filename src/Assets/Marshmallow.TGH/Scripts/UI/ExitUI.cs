/*
 * Exit-confirmation panel: one button quits the application, and the other hides the panel by
 * dropping its alpha to zero after 0.03 s. Reset and Hide both record the current UnbiasedTime in
 * hiddenTime.
 */
using System;
using CodeStage.AntiCheat.ObscuredTypes;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class ExitUI : UIComponent
{
 
    DateTime hiddenTime;
    public Button exitBtn;
    public Button closeBtn;

    // Start is called before the first frame update
    private void Start() {
        exitBtn.onClick.AddListener(() =>
        {
            Application.Quit();
        });

        closeBtn.onClick.AddListener(() => {
            DelayedCaller.DelayedCall(0.03f, ()=>{Alpha = 0;}, false, true);
        });
    }
    public override void Reset()
    {   
        Alpha = 0;
        hiddenTime = UnbiasedTime.Instance.Now();
    }

    public override void Show ()
	{
		Alpha = 1;
	}

	public override void Hide()
    {
        Alpha = 0;
        hiddenTime = UnbiasedTime.Instance.Now();
    }

}
