/*
 * A destructible block with a life count shown on its label. Snake contacts are broadcast for
 * other commands to resolve; bullets and missiles damage the block directly. Hit lowers life,
 * deactivates the block at zero or below, and triggers a white flash that Update turns back into
 * the life-based color. A block that falls below the field is removed and reported while playing.
 */
using UnityEngine;
using TMPro;
using DG.Tweening;
using CodeStage.AntiCheat.ObscuredTypes;

public class Block : MonoBehaviour
{
	public enum BlockType
	{
		SquareBlock,
		OctaBlock,
	}

	public const string ON_BLOCK_HIT_BY_SNAKE = "OnBlockHitBySnake";
	public const string ON_BLOCK_HIT_FLOOR = "OnBlockHitFloor";
	public const string ON_BLOCK_DESTROYED = "OnBlockDestroyed";

	public BlockType blockType;
	public BlockColorData blockColorData;

	public GameObject image;
	public SpriteRenderer imageRenderer;
	public TextMeshPro lifeText;

	/// <summary>
	/// Invoked once, when a hit brings life to zero or below.
	/// </summary>
	public System.Action OnDestroyActions;

	[SerializeField]
	private int life;

	//use for turning on and off the block color
	private bool colorOn;

	//for preventing frame issues
	private bool justColored;

	/// <summary>
	/// Life value applied on every Reset, including the one in Awake.
	/// </summary>
	public  int initialLife = 5;

	void Awake ()
	{
		Reset ();
	}

	/// <summary>
	/// Reset this instance.
	/// </summary>
	public void Reset()
	{
		// Reactivates the block, since destruction and falling only deactivate it.
		gameObject.SetActive(true);
		Life = initialLife;
	}

	void Update()
	{
		// After any color change, the next frame is skipped so a flash stays visible for at least
		// one frame.
		if (justColored) {
			justColored = false;
			return;
		}

		// White means a flash has just shown (or no color is set yet), so the color is rebuilt
		// from the current life.
		if (BlockColor == Color.white) {
			BlockColor = blockColorData.GetColor (Life);
			colorOn = false;
			justColored = true;
		} else if (colorOn) {
			BlockColor = Color.white;
			colorOn = false;
			justColored = true;
		}

		//if out of play field, destroy the block
		if (transform.position.y < -3.7f) {
			GameController.Instance.effectManager.PlayEffect ("Destroy", transform.position);
			gameObject.SetActive (false);

			if (GameController.Instance.currentState == GameState.Playing) {
				Messenger.Broadcast (ON_BLOCK_HIT_FLOOR);
			}
		}
	}

	void OnCollisionEnter2D (Collision2D collision)
	{
		if (collision.gameObject.tag == "Snake") {
			var snake = collision.gameObject.GetComponent<Snake> ();
			// Without contact points, (-999, -999) is sent in place of a point.
			if (collision.contacts == null || collision.contacts.Length == 0) {
				Messenger.Broadcast<Block, Snake, Vector2, Vector2> (ON_BLOCK_HIT_BY_SNAKE, this, snake, new Vector2 (-999f, -999f), collision.rigidbody.velocity);
			} else {
				Messenger.Broadcast<Block, Snake, Vector2, Vector2> (ON_BLOCK_HIT_BY_SNAKE, this, snake, collision.contacts [0].point, collision.rigidbody.velocity);
			}
		}

		if (collision.gameObject.tag == "Bullet") {
			var bullet = collision.gameObject.GetComponent<Bullet> ();
			Destroy (bullet.gameObject);
			// Bullet damage is 1 plus the current skin's shoot power upgrade, applied half a unit
			// below center.
			Hit (new Vector2 (transform.position.x, transform.position.y) + new Vector2 (0f, -0.5f), Vector2.zero, 1 + GameController.Instance.CurrentSkinData.shootPowerUpgrade);
			return;
		}

		if (collision.gameObject.tag == "Missile") {
			var missile = collision.gameObject.GetComponent<Missile> ();
			Destroy (missile.gameObject);
			// Missiles always deal 4 damage.
			Hit (new Vector2 (transform.position.x, transform.position.y) + new Vector2 (0f, -0.5f), Vector2.zero, 4);
			return;
		}
	}

	public void Hit (Vector2 contact, Vector3 velocity, int power = 1)
	{
		// Once destroyed, further hits are ignored, so the destroy actions and message cannot fire
		// twice.
		if (Life <= 0) {
			return;
		}

		// Life can go negative: life 3 hit for 4 ends at -1, and the block is still destroyed.
		Life -= power;
		if (Life <= 0) {
			if (OnDestroyActions != null) {
				OnDestroyActions ();
			}
			gameObject.SetActive (false);
			Messenger.Broadcast<Block> (ON_BLOCK_DESTROYED, this);
			GameController.Instance.effectManager.PlayEffect ("Destroy", transform.position);
		}

		// Fever mode uses the destroy sound for every hit.
		if (GameController.Instance.PrimarySnake != null && GameController.Instance.PrimarySnake.FeverMode) {
			GameController.Instance.soundManager.PlaySound ("Destroy", 1, 1, true);
		} else {
			GameController.Instance.soundManager.PlaySound ("Hit", 1, 1, true);
		}

		colorOn = true;
		GameController.Instance.effectManager.PlayEffectInstance ("Hit", new Vector3 (contact.x, contact.y, 0f));
		DOTween.Kill (image.transform);
		image.transform.localPosition = Vector3.zero;
		// From() starts the image offset 0.05 along the hit direction and slides it back to
		// center. A zero velocity, as from bullets and missiles, gives no offset.
		image.transform.DOLocalMove (velocity.normalized * 0.05f, 0.05f).From ().SetEase (Ease.InSine);
	}

	public int Life {
		get {
			return life;
		}
		set {
			// The label is updated on every assignment, so it always shows the stored life.
			lifeText.text = value.ToString ();
			life = value;
		}
	}

	public Color BlockColor {
		get {
			return imageRenderer.color;
		}
		set {
			// The label always takes the same color as the block image.
			imageRenderer.color = value;
			TextColor = value;
		}
	}

	public Color TextColor {
		get {
			return lifeText.color;
		}
		set {
			lifeText.color = value;
		}
	}
}
