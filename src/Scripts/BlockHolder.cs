/*
 * Builds and positions the rows of blocks and pickups. Each row has seven slots, and rows stack
 * upward in the holder's local space, one SPACING apart. Reset clears every block, stone block,
 * coin and upgrade in the scene and rebuilds a starting stack. Lowering the whole stack is done by
 * setting Y, which moves the holder down one SPACING per unit. CreateBlockLine fills one row using
 * the balance data's odds and the given level. Only square and octa blocks are tracked in the
 * blocks list; stones, upgrades and coins are only parented to the holder.
 */
using Random = UnityEngine.Random;

public class BlockHolder : UnityEngine.MonoBehaviour
{
    /// <summary>
    /// Distance between slots, both across a row and between rows, in world units.
    /// </summary>
    private const float SPACING = 1.52f;

    public UnityEngine.GameObject squareBlockPrefab;
    public UnityEngine.GameObject octaBlockPrefab;
    public UnityEngine.GameObject stoneBlockPrefab;
    public UnityEngine.GameObject upgradePrefab;
    public UnityEngine.GameObject coinPrefab;

    /// <summary>
    /// Holds only the square and octa blocks created since the last Reset, not stones, coins or
    /// upgrades.
    /// </summary>
    public System.Collections.Generic.List<global::Block> blocks;


    private UnityEngine.Vector3 initialPosition;
    /// <summary>
    /// Row counter: the next row is placed at local y = cursor * SPACING.
    /// </summary>
    private int cursor;

    /// <summary>
    /// Backing value for Y, counted in rows rather than world units.
    /// </summary>
    private float y;

    void Awake()
    {
        initialPosition = transform.position;
    }

    /// <summary>
    /// Removes every existing block object, clears the list and row counter, and puts the holder
    /// back at its starting spot. It then builds defaultBlockColsAmount rows, the first of which is
    /// guaranteed an upgrade.
    /// </summary>
    public void Reset(int level)
    {
        var existingBlocks = UnityEngine.Object.FindObjectsOfType<global::Block>();
        foreach (var block in existingBlocks)
        {
            UnityEngine.Object.Destroy(block.gameObject);
        }

        var stoneBlocks = UnityEngine.Object.FindObjectsOfType<global::StoneBlock>();
        foreach (var stoneBlock in stoneBlocks)
        {
            UnityEngine.Object.Destroy(stoneBlock.gameObject);
        }

        var coins = UnityEngine.Object.FindObjectsOfType<global::Coin>();
        foreach (var coin in coins)
        {
            UnityEngine.Object.Destroy(coin.gameObject);
        }
        var upgrades = UnityEngine.Object.FindObjectsOfType<global::Upgrade>();
        foreach (var upgrade in upgrades)
        {
            UnityEngine.Object.Destroy(upgrade.gameObject);
        }

        blocks = new System.Collections.Generic.List<global::Block>();
        cursor = 0;

        transform.position = initialPosition;

        CreateBlockLine(level, true);
        for(int i=1; i < GameController.Instance.balanceData.defaultBlockColsAmount; i++)
        {
            CreateBlockLine(level);
        }

        // This moves the holder down by the number of rows built; for example, 5 rows lowers it 5
        // * 1.52 = 7.6 units below its initial position.
        Y = GameController.Instance.balanceData.defaultBlockColsAmount;
    }

    /// <summary>
    /// Fills the seven slots in stages. First come 2 to 6 square blocks. Next, one square may be
    /// swapped for an octa block, and another may be swapped for a stone. Finally, empty slots may
    /// receive at most one upgrade and at most one coin. Each slot is then instantiated at the
    /// current cursor row, and the cursor advances.
    /// </summary>
    public void CreateBlockLine(int level, bool forceUpgrade = false)
    {
        global::Snake snake = GameController.Instance.PrimarySnake;
        global::BalanceData balanceData = GameController.Instance.balanceData;

        var list = new System.Collections.Generic.List<string>() { "None", "None", "None", "None", "None", "None", "None" };
        bool upgraded = false;
        bool coined = false;

        // Integer Random.Range(2, 7) yields 2 to 6, so at least one slot stays empty and the retry
        // loop always finds a free slot.
        for (int i=0, count = Random.Range(2, 7); i < count; i++)
        {
            while (true)
            {
                int index = Random.Range(0, 7);
                if (list[index] == "None")
                {
                    list[index] = "SquareBlock";
                    break;
                }
            }
        }

        // At least two squares exist at this point, so this retry loop, and the stone one after
        // it, always find a square to replace.
        if (UnityEngine.Random.value < GameController.Instance.balanceData.octaBlockOdds)
        {
            while (true)
            {
                int index = UnityEngine.Random.Range(0, 7);
                if (list[index] == "SquareBlock")
                {
                    list[index] = "OctaBlock";
                    break;
                }
            }
        }

        // Normal mode uses stoneBlockOdds; every other mode uses stoneBlockChallengeOdds.
        if (UnityEngine.Random.value < (GameController.Instance.currentMode == global::GameMode.Normal ? GameController.Instance.balanceData.stoneBlockOdds : GameController.Instance.balanceData.stoneBlockChallengeOdds))
        {
            while (true)
            {
                int index = Random.Range(0, 7);
                if (list[index] == "SquareBlock")
                {
                    list[index] = "StoneBlock";
                    break;
                }
            }
        }

        for (int i = 0; i < 7; i++)
        {
            if (list[i] == "None")
            {
                // With forceUpgrade, the first empty slot always becomes the upgrade, and no odds
                // are rolled for it.
                if (forceUpgrade && !upgraded)
                {
                    list[i] = "Upgrade";
                    upgraded = true;
                    continue;
                }

                // Each remaining empty slot rolls itemOdds. A hit picks an upgrade 60% of the time
                // and a coin otherwise. If the picked kind is already used in this row, the slot
                // stays empty rather than taking the other kind.
                if (UnityEngine.Random.value < GameController.Instance.balanceData.itemOdds)
                {
                    if (Random.value < 0.6f)
                    {
                        if (!upgraded)
                        {
                            list[i] = "Upgrade";
                            upgraded = true;
                            continue;
                        }
                    }
                    else
                    {
                        if (!coined)
                        {
                            list[i] = "Coin";
                            coined = true;
                            continue;
                        }
                    }
                }
            }
        }

        for (int i = 0; i < 7; i++)
        {
            if (list[i] == "SquareBlock")
            {
                var block = UnityEngine.Object.Instantiate(squareBlockPrefab).GetComponent<global::Block>();
                // The float Range overload gives a life between 1 and level *
                // initialMaximumBlockLevelMultiplier * MaximumBlockLevelMultiplier^level. For
                // example, level 2 with multipliers 3 and 1.1 gives an upper bound of 2 * 3 * 1.21
                // = 7.26 before conversion to int.
                block.Life = MathUtils.ToInt(UnityEngine.Random.Range(1, level * (balanceData.initialMaximumBlockLevelMultiplier * UnityEngine.Mathf.Pow(balanceData.MaximumBlockLevelMultiplier, level))));
                block.transform.parent = transform;
                block.transform.localPosition = new UnityEngine.Vector3(i * SPACING, cursor * SPACING, 0);

                blocks.Add(block);
            }
            if (list[i] == "OctaBlock")
            {
                var block = UnityEngine.Object.Instantiate(octaBlockPrefab).GetComponent<global::Block>();
                block.Life = MathUtils.ToInt(UnityEngine.Random.Range(1, level * (balanceData.initialMaximumBlockLevelMultiplier * UnityEngine.Mathf.Pow(balanceData.MaximumBlockLevelMultiplier, level))));
                block.transform.parent = transform;
                block.transform.localPosition = new UnityEngine.Vector3(i * SPACING, cursor * SPACING, 0);

                blocks.Add(block);
            }
            if (list[i] == "StoneBlock")
            {
                // Stone blocks get no life and are not added to blocks.
                var block = UnityEngine.Object.Instantiate(stoneBlockPrefab).GetComponent<global::StoneBlock>();
                block.transform.parent = transform;
                block.transform.localPosition = new UnityEngine.Vector3(i * SPACING, cursor * SPACING, 0);
            }
            if (list[i] == "Upgrade")
            {
                var upgrade = UnityEngine.Object.Instantiate(upgradePrefab).GetComponent<global::Upgrade>();
                upgrade.transform.parent = transform;
                upgrade.transform.localPosition = new UnityEngine.Vector3(i * SPACING, cursor * SPACING, 0);
            }
            if (list[i] == "Coin")
            {
                var coin = UnityEngine.Object.Instantiate(coinPrefab).GetComponent<global::Coin>();
                coin.transform.parent = transform;
                coin.transform.localPosition = new UnityEngine.Vector3(i * SPACING, cursor * SPACING, 0);
            }
        }

        // Advancing the cursor after every call keeps each new row one SPACING above the previous
        // one.
        cursor++;
    }

    /// <summary>
    /// Setting Y keeps the holder's initial x and z and places it value * SPACING below its initial
    /// y; for example, Y = 3 puts it 4.56 units lower.
    /// </summary>
    public float Y
    {
        get { 
            return y;
        }
        set {
            y = value;
            transform.position = new UnityEngine.Vector3(initialPosition.x, initialPosition.y + value * -SPACING, initialPosition.z);
        }
    }
}
