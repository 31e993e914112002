/*
 * Turns a snake hitting a stone block into a burst of hits spread over time, one hit per snake
 * level. The first hit is immediate and the rest follow at even intervals inside a coroutine.
 * Every running burst is stopped when "OnDelayedCallerKilleveryCalled" is broadcast.
 */
using System.Collections;
using UnityEngine;

public class OnStoneBlockHitBySnake : MonoBehaviour
{
	void Awake ()
	{
		Messenger.AddListener<StoneBlock, Snake, Vector2, Vector2> ("OnStoneBlockHitBySnake", Execute);
		Messenger.AddListener ("OnDelayedCallerKilleveryCalled", () => {
			StopAllCoroutines ();
		});
	}

	void Execute (StoneBlock stoneBlock, Snake snake, Vector2 contact, Vector2 velocity)
	{
		StartCoroutine (ExecuteCoroutine (stoneBlock, snake, contact, velocity));
	}

	IEnumerator ExecuteCoroutine (StoneBlock stoneBlock, Snake snake, Vector2 contact, Vector2 velocity)
	{
		// LastVelocity is captured once, so every hit in the burst shares the same direction.
		var lastVelocity = (Vector3)snake.LastVelocity;
		stoneBlock.Hit (contact, lastVelocity);

		float currentTime = Time.time;
		float elapsedTime = 0f;
		// Example: Level 4 and Speed 2 give a duration of 4 / 2 * 0.33 = 0.66 seconds, a
		// durationPerHit of 0.22, and 3 remaining hits.
		float duration = snake.Level / snake.Speed * 0.33f;
		// At level 1, damage is 0, so the loop below never runs.
		float durationPerHit = duration / (snake.Level - 1);
		int damage = snake.Level - 1;
		while (damage > 0) {
			// Several hits can land in one frame if the frame took longer than durationPerHit; the
			// remainder carries over to the next frame.
			while (elapsedTime > durationPerHit && damage > 0) {
				elapsedTime -= durationPerHit;
				damage--;
				stoneBlock.Hit (contact, lastVelocity);
			}
			yield return new WaitForEndOfFrame ();
			// Elapsed time is measured with Time.time deltas taken at the end of each frame.
			elapsedTime += Time.time - currentTime;
			currentTime = Time.time;
		}
	}
}
