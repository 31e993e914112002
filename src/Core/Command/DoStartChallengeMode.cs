using UnityEngine;

public class DoStartChallengeMode : MonoBehaviour
{
	void Awake ()
	{
		Messenger.AddListener<ChallengeDataItem> ("DoStartChallengeMode", Execute);
		Messenger.AddListener ("OnDelayedCallerKilleveryCalled", () => {
			StopAllCoroutines ();
		});
	}

	void Execute (ChallengeDataItem challengeDataItem)
	{
		GameController.Instance.currentMode = GameMode.Challenge;
		GameController.Instance.challengeDataItem = challengeDataItem;
		GameController.Instance.ui.playUI.SetChallengeMode ();
		StartCoroutine (DoStartNormalMode.Play (challengeDataItem.startLevel));
	}
}
