using System.Collections;
using UnityEngine;

public class DoStartNormalMode : CoroutineCommand
{
	void Awake ()
	{
		Messenger.AddListener ("DoStartNormalMode", StartExecute);
		Messenger.AddListener ("OnDelayedCallerKilleveryCalled", () => {
			StopAllCoroutines ();
		});
	}

	protected override IEnumerator Execute ()
	{
		GameController.Instance.currentMode = GameMode.Normal;
		GameController.Instance.ui.playUI.SetNormalMode ();
		return Play (GameController.Instance.balanceData.initialLevel);
	}

	// Shared by the challenge mode: the snake waits on the bar during the count, then the round starts
	public static IEnumerator Play (int level)
	{
		GameController.Instance.ui.playUI.Reset ();
		GameController.Instance.ui.playUI.Show ();
		GameController.Instance.ui.coinUI.Show ();
		PutSnake (level);
		GameController.Instance.currentState = GameState.Ready;
		GameController.Instance.ui.playUI.StartCount ();
		yield return new WaitForSeconds (3f);
		Go ();
		GameController.Instance.ui.DisBlock ();
	}

	public static void PutSnake (int level)
	{
		var snake = Instantiate (GameController.Instance.snakePrefab).GetComponent<Snake> ();
		snake.Initialize (GameController.Instance.CurrentSkinData);
		snake.Status = Snake.SnakeStatus.Hold;
		GameController.Instance.snakes.Add (snake);
		GameController.Instance.bar.AddSnake (snake);
		snake.SetPosition (snake.transform.position);
		GameController.Instance.SnakeLevel = level;
	}

	// The snake leaves the bar upward and the block lines start coming
	public static void Go ()
	{
		var snake = GameController.Instance.PrimarySnake;
		snake.transform.parent = null;
		snake.Status = Snake.SnakeStatus.Active;
		snake.Velocity = Vector2.up;
		GameController.Instance.bar.currentState = Bar.BarState.Active;
		GameController.Instance.currentState = GameState.Playing;
	}
}
