/*
 * Turns a collision between a snake and a block into timed hits run by a coroutine, paced by the
 * snake's level and speed. In fever mode the block is set to one life and broken at once. A block
 * with less life than the level holds the snake until the block's destroy actions release it.
 * Otherwise the block takes level hits spread over time. Coroutines are stopped whenever
 * DelayedCaller broadcasts its kill-every event.
 */
using System.Collections;
using UnityEngine;

public class OnBlockHitBySnake : MonoBehaviour {
    void Awake() {
        Messenger.AddListener<Block, Snake, Vector2, Vector2>("OnBlockHitBySnake", Execute);
        Messenger.AddListener("OnDelayedCallerKilleveryCalled", delegate() {
            StopAllCoroutines();
        });
    }

    // Snake이 Block에 부딛혔을 때
    void Execute(Block block, Snake snake, Vector2 contact, Vector2 velocity) {
        StartCoroutine(ExecuteCoroutine(block, snake, contact, velocity));
    }

    // Snake이 블럭에 부딛혔을 때 실행
    IEnumerator ExecuteCoroutine(Block block, Snake snake, Vector2 contact, Vector2 velocity) {
        // Read once before any hit, so the velocity restored after fever or after the block breaks
        // is the pre-collision one.
        Vector3 lastVelocity = snake.LastVelocity;

        if (snake.FeverMode) {
            block.Life = 1;
            block.Hit(contact, lastVelocity, 1);
            snake.Velocity = lastVelocity;
        }
        // Single hit
        else if (block.Life < snake.Level) {
            snake.Status = Snake.SnakeStatus.Hold;
            snake.targetBlock = block;
            block.OnDestroyActions += delegate() {
                snake.targetBlock = null;
                snake.Velocity = lastVelocity;
                snake.Status = Snake.SnakeStatus.Active;
            };
            block.Hit(contact, lastVelocity, 1);
            for (int i = 1; i < snake.Level; i++) {
                // With level 3 and speed 2, hits land at 0, 0.1 and 0.2 seconds.
                yield return new WaitForSeconds(0.2f / snake.Speed);
                block.Hit(contact, lastVelocity, 1);
            }
        }
        // Multi hit
        else {
            block.Hit(contact, lastVelocity, 1);
            float currentTime = Time.time;
            float elapsedTime = 0;
            // Level 3 and speed 1 give a duration of 0.99 s, split into two gaps of 0.495 s for
            // the two remaining hits; with level 1 the damage is 0 and the loop never runs.
            float duration = snake.Level / snake.Speed * 0.33f;
            float durationPerHit = duration / (snake.Level - 1);
            int damage = snake.Level - 1;
            while (damage > 0) {
                // Catches up when one long frame covers several intervals, applying more than one
                // hit in that frame.
                while (elapsedTime > durationPerHit && damage > 0) {
                    elapsedTime -= durationPerHit;
                    --damage;
                    block.Hit(contact, lastVelocity, 1);
                }
                yield return new WaitForEndOfFrame();
                elapsedTime += Time.time - currentTime;
                currentTime = Time.time;
            }
        }
    }
}
