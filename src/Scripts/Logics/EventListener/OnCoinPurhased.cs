using UnityEngine;

public class OnCoinPurhased : MonoBehaviour {
    void Awake() {
        Messenger.AddListener<int>("OnCoinPurhased", Execute);
    }

    void Execute(int value) {
        GameController.Instance.ui.coinReceiverUI.Receive(value);
        GameController.Instance.dataManager.SavePlayerData();
    }
}
