/*
 * Reacts to a destroyed block by adding score and a broken-block count, playing a sound, dropping
 * a pickup where the block was and removing it from the block holder's list.
 */
using UnityEngine;

public class OnBlockDestroyed : MonoBehaviour {
    void Awake() {
        Messenger.AddListener<Block>("OnBlockDestroyed", Execute);
    }

    void Execute(Block block) {
        GameController.Instance.Score++;
        GameController.Instance.BreakedBlock++;
        GameController.Instance.soundManager.PlaySound("Brick");

        // Octa blocks drop an item; every other block type leaves rubble at the same position.
        if (block.blockType == Block.BlockType.OctaBlock) {
            Item item = Instantiate(GameController.Instance.itemPrefab).GetComponent<Item>();
            item.transform.position = block.transform.position;
        }
        else {
			RubbleItem rubble = Instantiate(GameController.Instance.rubblePrefab).GetComponent<RubbleItem>();
            rubble.transform.position = block.transform.position;
        }
        GameController.Instance.blockHolder.blocks.Remove(block);
    }
}
