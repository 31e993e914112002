/*
 * Head of the snake. Each physics step it records a trail of its own recent positions, which body
 * parts sample to follow it. It keeps a physics velocity whose length always equals its current
 * speed, and it grows one body part for each level gained. The status value decides two things:
 * whether the rigidbody may move, and whether the heading is re-applied each step. Freeze stops
 * trail recording, and Continue restores the direction saved at Freeze. Initialize must run before
 * AddSnake, because new parts take their sprites from the stored skin.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

public class Snake : global::SnakePart
{
    private float speed = 8f;

    public UnityEngine.GameObject snakePartPrefab;
    public TextMesh levelText;

    /// <summary>
    /// Block the head is locked onto while in Hold; it is released once that block is inactive with
    /// no life left.
    /// </summary>
    [System.NonSerialized]
    public Block targetBlock;

    public enum SnakeStatus
    {
        Active,
        Hold,
        Freeze,
        Continue
    }

    /// <summary>
    /// Set directly only in Awake; everywhere else the Status property is used so the rigidbody
    /// constraints match.
    /// </summary>
    SnakeStatus status;
    UnityEngine.Rigidbody2D rigidBody;
    int level;
    bool feverMode;
    /// <summary>
    /// Direction saved each Active step and when entering Freeze; it is restored by Continue and by
    /// the Hold release.
    /// </summary>
    UnityEngine.Vector2 lastVelocity;

    /// <summary>
    /// Trail of head positions, newest first, kept at exactly 5000 entries so parts can index into
    /// it.
    /// </summary>
    [System.NonSerialized]
    public List<UnityEngine.Vector3> Positions;

    [System.NonSerialized]
    public SkinData skinData;

    /// <summary>
    /// base.Awake must run first so spriteRenderer is set. rigidBody must be assigned before the
    /// Velocity setter uses it, and setting zero leaves the body still regardless of speed.
    /// </summary>
    private new void Awake()
    {
        base.Awake();

        rigidBody = GetComponent<Rigidbody2D>();
        snakeType = SnakeType.Head;
        feverMode = false;
        Velocity = UnityEngine.Vector2.zero;
        speed = GameController.Instance.balanceData.initialSpeed;
        level = GameController.Instance.balanceData.initialLevel;

        index = 0;

        Positions = new System.Collections.Generic.List<UnityEngine.Vector3>();
        // Pre-filling 5000 copies of the start position lets parts read the trail before the head
        // has moved.
        for (int i = 0; i < 5000; i++)
        {
            Positions.Add(transform.position);
        }
        transform.localEulerAngles = UnityEngine.Vector3.zero;
        // Setting the field rather than the property leaves the rigidbody constraints untouched
        // here.
        status = SnakeStatus.Hold;
    }

    public void Initialize(global::SkinData skinData)
    {
        this.skinData = skinData;
        spriteRenderer.sprite = skinData.headSprite;
    }

    /// <summary>
    /// Overwrites the whole trail too, so every part snaps to the new spot instead of trailing back
    /// to the old one.
    /// </summary>
    public void SetPosition(UnityEngine.Vector3 vec)
    {
        transform.position = vec;
        for (int i = 0; i < 5000; i++)
        {
            Positions[i] = vec;
        }
    }

    private void FixedUpdate()
    {
        if (status == SnakeStatus.Freeze) return;

        // Three entries are pushed per step. After these inserts the front reads: current
        // position, a point one third of the way back, a point two thirds of the way back, then
        // the previous newest entry. The second Lerp reads index 1 because the first insert has
        // already shifted the old newest entry there.
        Positions.Insert(0, UnityEngine.Vector3.Lerp(transform.position, Positions[0], 0.66f));
        Positions.Insert(0, UnityEngine.Vector3.Lerp(transform.position, Positions[1], 0.33f));
        Positions.Insert(0, transform.position);

        // Trims the oldest entries so the trail never exceeds 5000.
        while (Positions.Count > 5000)
        {
            Positions.RemoveAt(Positions.Count - 1);
        }

        if (feverMode)
        {
            // Fever alternates the chain's colour each physics step between the all-zero Color32
            // and the colour parsed from the hex string, using the current alpha to tell which one
            // is showing.
            if (SnakeColor.a == 255)
            {
                SnakeColor = new UnityEngine.Color32(0, 0, 0, 0);
            }
            else
            {
                SnakeColor = Utilities.ToColor32("00ff18ff");
            }
        }

        switch (status)
        {
            case SnakeStatus.Active:
                // The holder is turned to face the direction of travel, and the level text is
                // counter-rotated so it stays upright.
                holder.localEulerAngles = new UnityEngine.Vector3(0, 0, UnityEngine.Vector2.SignedAngle(UnityEngine.Vector2.up, Velocity));
                levelText.transform.localEulerAngles = new UnityEngine.Vector3(0, 0, -holder.localEulerAngles.z);
                // The Velocity getter is normalized, so its magnitude is 1 or 0; a stopped head is
                // restarted straight up.
                if (Velocity.magnitude < 0.01f)
                {
                    Velocity = UnityEngine.Vector3.up;
                }
                lastVelocity = Velocity;
                break;
            case SnakeStatus.Hold:

                //Blockが破壊されている、もしくはblcokに向かう途中でBlockが剥がれていたらrigidBodyを開放
                if (targetBlock != null && !targetBlock.gameObject.activeSelf && targetBlock.Life <= 0)
                {
                    // Restores the direction saved while Active, and goes through Status so the
                    // rigidbody constraints are freed as well.
                    targetBlock = null;
                    Velocity = LastVelocity;
                    Status = SnakeStatus.Active;
                }

                break;
            case SnakeStatus.Continue:
                holder.localEulerAngles = new UnityEngine.Vector3(0, 0, UnityEngine.Vector2.SignedAngle(UnityEngine.Vector2.up, Velocity));
                levelText.transform.localEulerAngles = new UnityEngine.Vector3(0, 0, -holder.localEulerAngles.z);
                break;
        }

    }

    /// <summary>
    /// Creates one body part, pops its scale from 0 to 1.5 and back to 1, and fades its material
    /// from white. It appends the part after the current tail and gives it the body sprite for its
    /// index. The effect plays only during Playing.
    /// </summary>
    public void AddSnake()
    {
        var part = UnityEngine.Object.Instantiate(snakePartPrefab).GetComponent<global::SnakePart>();
        part.transform.DOScale(0, 0);
        part.transform.DOScale(1.5f, 0.05f).SetEase(Ease.OutSine);
        part.transform.DOScale(1, 0.05f).SetEase(Ease.InSine).SetDelay(0.1f);
        part.spriteRenderer.material.DOColor(UnityEngine.Color.white, 0.3f).From().SetEase(Ease.OutSine);

        Tail.AddPart(part);
        // The sprite is picked after AddPart, because that call is what assigns the part's index.
        part.spriteRenderer.sprite = skinData.GetBodySpriteByIndex(part.index);
        if(GameController.Instance.currentState == GameState.Playing)
        {
            GameController.Instance.effectManager.PlayEffect("Upgrade", part.transform.position);
        }
    }

    public SnakeStatus Status
    {
        get
        {
            return status;
        }
        set
        {
            // Active and Continue free the rigidbody, while Hold and Freeze lock its position. The
            // switch runs before status is stored.
            switch (value)
            {
                case SnakeStatus.Active:
                    rigidBody.constraints = RigidbodyConstraints2D.None;
                    break;
                case SnakeStatus.Hold:
                    rigidBody.constraints = RigidbodyConstraints2D.FreezePosition;
                    break;
                case SnakeStatus.Freeze:
                    rigidBody.constraints = RigidbodyConstraints2D.FreezePosition;
                    // The direction is saved before freezing, so that Continue can resume it.
                    lastVelocity = Velocity;
                    break;
                case SnakeStatus.Continue:
                    rigidBody.constraints = RigidbodyConstraints2D.None;
                    Velocity = lastVelocity;
                    break;
            }
            status = value;
        }
    }

    public UnityEngine.Vector2 Velocity
    {
        get
        {
            // Returns only the direction; callers compare angles or signs, not speeds.
            return rigidBody.velocity.normalized;
        }
        set
        {
            // The length of the given vector is discarded. For example, (3, 4) at speed 8 becomes
            // (4.8, 6.4).
            rigidBody.velocity = value.normalized * speed;
        }
    }

    public UnityEngine.Vector2 LastVelocity
    {
        get
        {
            return lastVelocity;
        }
    }

    public bool FeverMode
    {
        get
        {
            return feverMode;
        }
        set
        {
            // Turning fever off resets the whole chain to the all-zero colour. Turning it on
            // changes nothing here; the flashing happens in FixedUpdate.
            if (!value)
            {
                SnakeColor = new UnityEngine.Color32(0, 0, 0, 0);
            }
            feverMode = value;
        }
    }

    public float Speed
    {
        get
        {
            return speed;
        }
    }

    public int Level
    {
        get
        {
            return level;
        }
        set
        {
            // Values above maximumLevel are clamped to it.
            if(value >= GameController.Instance.balanceData.maximumLevel)
            {
                value = GameController.Instance.balanceData.maximumLevel;
            }

            // One part is added per level gained. Lowering the level removes no parts and only
            // updates the number and speed.
            while (level < value)
            {
                level++;
                AddSnake();
            }
            level = value;
            levelText.text = value.ToString();
            // Speed grows geometrically with level and is capped at maximumSpeed. For example,
            // initialSpeed 8 with ratio 1.02 at level 10 gives 8 * 1.219 ≈ 9.75.
            speed = GameController.Instance.balanceData.initialSpeed * UnityEngine.Mathf.Pow(GameController.Instance.balanceData.additionalSpeedRatio, Level);
            speed = UnityEngine.Mathf.Min(speed, GameController.Instance.balanceData.maximumSpeed);
        }
    }

}
