/*
 * Body segment in a chain linked by parent and child, whose head is a Snake. Each physics step a
 * part moves to an entry of the head's position trail; the higher the part's index, the further
 * back that entry is. The part then faces along the trail at that point. Colour changes,
 * explosions and destruction pass from a part down to every part after it.
 */
using DG.Tweening;
using UnityEngine;

public class SnakePart : UnityEngine.MonoBehaviour
{
    public UnityEngine.Transform holder;

    [System.NonSerialized]
    public SnakePart parent;

    [System.NonSerialized]
    public SnakePart child;

    public enum SnakeType
    {
        Head,
        Tail
    }

    [System.NonSerialized]
    public SpriteRenderer spriteRenderer;

    [System.NonSerialized]
    public SnakeType snakeType = SnakeType.Tail;

    UnityEngine.Vector3 velocity;

    /// <summary>
    /// Position in the chain: 0 for the head, and each child is one more than its parent.
    /// </summary>
    public int index;

    protected void Awake()
    {
        spriteRenderer = holder.GetComponent<SpriteRenderer>();
        // The head draws at 3000, and each part lowers this by its index so later parts are drawn
        // beneath earlier ones.
        spriteRenderer.sortingOrder = 3000;
    }

    /// <summary>
    /// Destroying a part also destroys its child, and so the rest of the chain after it.
    /// </summary>
    private void OnDestroy()
    {
        if(child != null)
        {
            Destroy(child.gameObject);
        }
    }

    public void AddPart(SnakePart part, SkinData skinData = null)
    {
        part.parent = this;
        child = part;
        child.index = index + 1;
        child.spriteRenderer.sortingOrder = 3000 - child.index;
        // Running the step at once puts the new part on the trail before its first physics step.
        child.FixedUpdate();
    }

    public void FixedUpdate()
    {
        try
        {
            // Entries between parts scale with 48 / speed. For example, at speed 8 the iteration
            // is 6, so part 2 reads trail entry 9. A faster head therefore puts fewer entries
            // between parts.
            int iteration = MathUtils.ToInt(16 * 3f / Head.Speed);

            // The head itself (index 0) reads index -3 here, and any such out-of-range read
            // throws. The empty catch then leaves the part where it was.
            var frontVec = Head.Positions[index * iteration - 3];
            var backVec = Head.Positions[index * iteration - 3 + 1];
            transform.position = frontVec;
            // The facing comes from the step between this entry and the next older one.
            holder.transform.localEulerAngles = new UnityEngine.Vector3(0, 0, UnityEngine.Vector2.SignedAngle(UnityEngine.Vector2.up, (UnityEngine.Vector2)(frontVec - backVec)));

        }
        catch
        {
        }
    }

    /// <summary>
    /// Plays the death effect at this part, then at each following part, and deactivates each one.
    /// </summary>
    public void Explode()
    {
        GameController.Instance.effectManager.PlayEffect("Die", transform.position);
        if (child != null)
        {
            child.Explode();
        }
        this.gameObject.SetActive(false);
    }

    /// <summary>
    /// Setting the colour copies it down to every following part.
    /// </summary>
    public UnityEngine.Color32 SnakeColor
    {
        get
        {
            return spriteRenderer.material.color;
        }
        set
        {
            spriteRenderer.material.color = value;
            if(child != null)
            {
                child.SnakeColor = value;
            }
        }
    }

    public UnityEngine.Vector3 Velocity
    {
        get
        {
            return velocity;
        }
        set
        {
            velocity = value;
        }
    }

    /// <summary>
    /// Follows parent links to the first part and returns it as a Snake, or null if that first part
    /// is not a Snake.
    /// </summary>
    public Snake Head
    {
        get
        {
            if (parent == null)
            {
                return this as global::Snake;
            }
            return parent.Head;
        }
    }

    /// <summary>
    /// Follows child links to the last part, which is where AddSnake appends.
    /// </summary>
    public SnakePart Tail
    {
        get
        {
            if (child == null)
            {
                return this;
            }
            return child.Tail;
        }
    }
}
