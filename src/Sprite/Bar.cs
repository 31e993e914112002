/*
 * Drives the player's bar paddle. It tracks the pointer press, fires missiles on a timer while
 * playing, and in shoot mode flashes and fires bullets on physics steps. Trigger contacts bounce
 * the snake and broadcast item and rubble messages, with a short dip animation back to the
 * starting height. Size, sprite and position are exposed as properties for other commands.
 */
using UnityEngine;
using DG.Tweening;
using DG.Tweening.Core;
using CodeStage.AntiCheat.ObscuredTypes;

public class Bar : MonoBehaviour
{
	public enum BarState
	{
		Active,
		Inactive,
	}

	public const string ON_ITEM_COLLECTED = "OnItemCollected";
	public const string ON_RUBBLE_ITEM_COLLECTED = "OnRubbleCollected";

	/// <summary>
	/// Backing field for ShootMode; set only through the property so the color is reset.
	/// </summary>
	private bool shootMode;
	public GameObject guide;
	private SpriteRenderer spriteRenderer;
	private BoxCollider2D boxCollider;

	public BarState currentState = BarState.Inactive;

	/// <summary>
	/// Captured in Awake and used as the resting height for the bounce dip.
	/// </summary>
	private Vector3 initialPosition;

	private float target;

	/// <summary>
	/// Counts physics steps and paces bullet fire in shoot mode.
	/// </summary>
	private int counter;
	private bool pressed = false;

	/// <summary>
	/// Time since the last missile; reset by firing and by Reset.
	/// </summary>
	private float elapsedTime = 0f;

	void Awake ()
	{
		// 获取组件
		spriteRenderer = GetComponent<SpriteRenderer> ();
		boxCollider = GetComponent<BoxCollider2D> ();
		initialPosition = transform.position;
	}

	/// <summary>
	/// Reset this instance
	/// </summary>
	public void Reset ()
	{
		// Restores the bar to its starting state: white, centered at x 0, timers cleared, size
		// from player data, guide hidden.
		currentState = BarState.Inactive;
		spriteRenderer.color = Color.white;
		X = 0f;
		counter = 0;
		elapsedTime = 0f;
		Size = GameController.Instance.Data.barSize;
		guide.SetActive (false);
	}

	public void ClearItemMode ()
	{
		// Stops any fade tween and pending delayed calls owned by the bar, then restores the
		// stored bar size and ends shoot mode.
		DOTween.Kill (spriteRenderer);
		DelayedCaller.KillOf (this);
		Size = GameController.Instance.Data.barSize;
		ShootMode = false;
	}

	/// <summary>
	/// Adds the snake.
	/// </summary>
	/// <param name="snake">Snake.</param>
	public void AddSnake (Snake snake)
	{
		// Parents the snake to the bar half a unit above its center, so it moves with the bar.
		snake.transform.parent = transform;
		snake.transform.localPosition = new Vector3 (0f, 0.5f, 0f);
	}

	void Update ()
	{
		if (Input.GetMouseButtonDown (0)) {
			// Presses that start while the quick item UI is visible are ignored, leaving Pressed
			// false.
			if (GameController.Instance.ui.quickItemUI.Visible)
				return;
			if (!pressed) {
				pressed = true;
			}
		}

		if (Input.GetMouseButtonUp (0)) {
			if (pressed) {
				pressed = false;
			}
		}

		//Missile Fire
		if (GameController.Instance.currentState == GameState.Playing) {
			elapsedTime += Time.deltaTime;
			// The interval is 60 / missilePerMinute seconds; 30 per minute fires every 2 seconds.
			// A rate of zero or less fires nothing.
			if (elapsedTime > 60f / GameController.Instance.Data.missilePerMinute && GameController.Instance.Data.missilePerMinute > 0) {
				// Reset to zero rather than reduced, so any overshoot past the interval is
				// dropped.
				elapsedTime = 0f;
				GameObject missile = GameObject.Instantiate<GameObject> (GameController.Instance.missilePrefab);
				missile.transform.position = transform.position + new Vector3 (0f, 1f, 0f);
			}
		}
	}

	private void FixedUpdate ()
	{
		counter++;
		// In shoot mode the color alternates yellow and white on every physics step.
		if (ShootMode) {
			if (spriteRenderer.color == Color.yellow)
				spriteRenderer.color = Color.white;
			else
				spriteRenderer.color = Color.yellow;

			//Bullet Fire
			if (counter % 5 == 0) {
				GameObject bullet = GameObject.Instantiate<GameObject> (GameController.Instance.bulletPrefab);
				bullet.transform.position = transform.position + new Vector3 (0f, 1f, 0f);
			}
		}
	}

	void OnTriggerEnter2D (Collider2D collision)
	{
		if (collision.gameObject.tag == "Snake") {
			var snake = collision.GetComponent<Snake> ();
			// The new velocity points from a spot half the bar's size below its center to the
			// snake. For example, with Size 2 that spot is 1 unit down, and a snake 0.5 right and
			// 0.3 above center gets (0.5, 1.3), so off-center hits angle outward.
			snake.Velocity = (Vector2)(snake.transform.position - (transform.position + new Vector3 (0f, -Size * 0.5f, 0f)));
			GameController.Instance.soundManager.PlaySound ("Bounce", 1f, 1f, false);
			// The zero-length tween snaps the bar 0.2 down, and the next one eases it back over
			// 0.15 seconds.
			transform.DOLocalMoveY (initialPosition.y - 0.2f, 0).SetEase (Ease.InSine);
			transform.DOLocalMoveY (initialPosition.y, 0.15f).SetEase (Ease.OutSine);
		}
		
		if (collision.gameObject.tag == "Item") {
			var item = collision.GetComponent<Item> ();
			Messenger.Broadcast<Item> (ON_ITEM_COLLECTED, item);
			transform.DOLocalMoveY (initialPosition.y - 0.2f, 0).SetEase (Ease.InSine);
			transform.DOLocalMoveY (initialPosition.y, 0.15f).SetEase (Ease.OutSine);
		}
		if (collision.gameObject.tag == "RubbleItem") {
			var item = collision.GetComponent<RubbleItem> ();
			Messenger.Broadcast<RubbleItem> (ON_RUBBLE_ITEM_COLLECTED, item);
			transform.DOLocalMoveY (initialPosition.y - 0.2f, 0).SetEase (Ease.InSine);
			transform.DOLocalMoveY (initialPosition.y, 0.15f).SetEase (Ease.OutSine);
		}
	}

	/// <summary>
	/// Blink this instance.
	/// </summary>
	public void Blink ()
	{
		spriteRenderer.color = Color.white;
		// Ten 0.05-second yoyo loops fade out and back five times, taking 0.5 seconds in total.
		spriteRenderer.DOFade (0, 0.05f).SetLoops (10, LoopType.Yoyo);
	}

	public bool Pressed {
		get {
			return pressed;
		}
	}

	public float Size {
		get {
			return spriteRenderer.size.x; 
		}
		set {
			// Only the width varies; the height stays at 0.35, and the collider is kept the same
			// size as the sprite.
			spriteRenderer.size = new Vector2 (value, 0.35f);
			boxCollider.size = new Vector2 (value, 0.35f);
		}
	}

	public bool ShootMode {
		get {
			return shootMode;
		}
		set {
			// Setting either value returns the color to white, so leaving shoot mode never leaves
			// the bar yellow.
			spriteRenderer.color = Color.white;
			shootMode = value;
		}
	}

	public Sprite BarSprite {
		set {
			spriteRenderer.sprite = value;
		}
	}

	public float X {
		get {
			return transform.position.x;
		}
		set {
			// Moves only horizontally, keeping the current y and z.
			transform.position = new Vector3 (value, transform.position.y, transform.position.z);
		}
	}
}
