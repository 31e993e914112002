using UnityEngine;
public class UnderTitle : MonoBehaviour {

	public SpriteRenderer spriteRenderer;

	// Update is called once per frame
	void Update () {
		// Checked every frame, so the sprite appears as soon as noads becomes true and shows only
		// while it stays true.
		spriteRenderer.enabled = GameController.Instance.Data.noads;
	}
}
