/*
 * Rebuilds a UI row of snake pieces for a given level and skin. It clears the holder's children,
 * shows the level as "x" followed by the number, and lays out at most 65 images 60 units apart,
 * centred on zero. The first image uses the head sprite and the rest use body sprites by index.
 * Each new image is moved to the front of the sibling order, so the head ends up drawn on top.
 */
using DG.Tweening;
using Studio.UIToolkit.Library.Components;
using UnityEngine;

public class SnakeDisplayer : UnityEngine.MonoBehaviour
{
	public TMPro.TextMeshProUGUI levelText;
	public RectTransform snakeHolder;

	public void Setup(int level, global::SkinData skinData)
	{
		foreach(RectTransform t in snakeHolder)
		{
			Destroy(t.gameObject);
		}

		levelText.text = "x" + level;

		if (level > 65)
		{
			level = 65;
		}

		// The starting x centres the row; for example, level 3 gives positions -60, 0 and 60.
		var x = -(level - 1) * 60 / 2;
		for (int i=0; i < level; i++)
		{
			var obj = new UnityEngine.GameObject();
			var rect = obj.AddComponent<RectTransform>();
			var image = obj.AddComponent<UnityEngine.UI.Image>();
			if (i == 0)
			{
				image.sprite = skinData.headSprite;
			}
			else
			{
				image.sprite = skinData.GetBodySpriteByIndex(i);
			}
			rect.SetParent(snakeHolder, false);
			rect.SetLocalX(x);

			rect.DORotate(new UnityEngine.Vector3(0, 0, 90), 0);
			rect.SetSiblingIndex(0);

			x += 60;
		}

		// The holder scale shrinks as pieces are added, with a ceiling of 0.6. Levels up to 22 get
		// 0.6, while level 30 gives 400 / 900 ≈ 0.44.
		var scale = 400f / (30 * level);
		if(scale > 0.6f)
		{
			scale = 0.6f;
		}
		snakeHolder.DOScale(scale, 0);
	}
}
