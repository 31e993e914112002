/*
 * Holds one snake part's progress value and shows it as percentage text. Reset zeroes the value,
 * marks the part inactive, empties the fill image and writes a value from GameController's data
 * into the label.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;

public class SnakePartPro : MonoBehaviour
{
    public enum SnakePartState {Active, Inactive}
    public TextMeshProUGUI process;
    public Image snakePartProcess;

    public SnakePartState currentState = SnakePartState.Inactive;
    private int currentProcess = 0;
    // Start is called before the first frame update
    void Start()
    {

    }

    public void Reset()
    {
        Process = 0;
        currentState = SnakePartState.Inactive;
        process.text = GameController.Instance.Data.process.ToString();
        snakePartProcess.fillAmount = 0f;
    }

    public int Process
    {
        get
        {
            return currentProcess;
        }

        set
        {
            currentProcess = value;
            this.process.text = currentProcess.ToString() + "%";
        }
    }
}
