/*
 * Obstacle block. Once it is below y = 1 it shows a five-second countdown, and it destroys itself
 * when the countdown runs out. Snake collisions are broadcast as ON_STONEBLOCK_HIT_BY_SNAKE,
 * carrying the block, the snake, a contact point and the snake's velocity. Bullets and missiles
 * are destroyed and passed to Hit. Hit plays the sound and effect, shakes the image and sets
 * colorOn. Update then reads colorOn together with justColored to flash the block white briefly.
 */
using DG.Tweening;
using UnityEngine;

public class StoneBlock : UnityEngine.MonoBehaviour
{
    public const string ON_STONEBLOCK_HIT_BY_SNAKE = "OnStoneBlockHitBySnake";

    public UnityEngine.GameObject image;
    public UnityEngine.SpriteRenderer imageRenderer;
    public TMPro.TextMeshPro lifeText;

    private UnityEngine.Color defaultBlockColor;
    /// <summary>
    /// Moment the countdown ends, set once when the text first appears.
    /// </summary>
    private System.DateTime counterTime;

    /// <summary>
    /// colorOn requests a flash, and justColored makes Update skip one frame after each colour
    /// change.
    /// </summary>
    bool colorOn = false;
    bool justColored = false;

    void Awake()
    {
        defaultBlockColor = BlockColor;
        Reset();
    }

    /// <summary>
    /// Hides the countdown so it can start again when the block next drops below y = 1.
    /// </summary>
    public void Reset()
    {
        gameObject.SetActive(true);
        lifeText.gameObject.SetActive(false);
    }

    private void Update()
    {
        if(transform.position.y < 1)
        {
            // Checking the text's active state keeps the end time from being reset every frame.
            if (!lifeText.gameObject.activeSelf)
            {
                lifeText.gameObject.SetActive(true);
                counterTime = UnbiasedTime.Instance.Now().AddSeconds(5);
            }
        }

        if (lifeText.gameObject.activeSelf)
        {
            var remainingTime = counterTime - UnbiasedTime.Instance.Now();
            // The text shows seconds and hundredths; for example, 3.25 s left gives 03:25.
            lifeText.text = string.Format("{0:00}:{1:00}", remainingTime.Seconds, remainingTime.Milliseconds / 10);
            if(remainingTime.TotalMilliseconds <= 0)
            {
                Destroy(gameObject);
            }
        }

        // Because of this skip, white stays for about two frames, and a new hit's flash waits a
        // frame after the default colour is restored.
        if (justColored)
        {
            justColored = false;
            return;
        }

        // White means a flash is showing, so the default colour is put back. Otherwise a pending
        // hit turns the block white.
        if (BlockColor == UnityEngine.Color.white)
        {
            BlockColor = defaultBlockColor;
            colorOn = false;
            justColored = true;
        }
        else if (colorOn)
        {
            BlockColor = UnityEngine.Color.white;
            colorOn = false;
            justColored = true;
        }
    }

    private void OnCollisionEnter2D(UnityEngine.Collision2D collision)
    {
        if (collision.gameObject.CompareTag("Snake"))
        {
            var snake = collision.gameObject.GetComponent<global::Snake>();
            // When no contact points are reported, (-999, -999) is sent in place of a point.
            if(collision.contacts == null || collision.contacts.Length == 0)
            {
                Messenger.Broadcast(ON_STONEBLOCK_HIT_BY_SNAKE, this, snake, new UnityEngine.Vector2(-999, -999), collision.rigidbody.velocity);
            }
            else
            {
                Messenger.Broadcast(ON_STONEBLOCK_HIT_BY_SNAKE, this, snake, collision.contacts[0].point, collision.rigidbody.velocity);
            }
        }
        if (collision.gameObject.tag == "Bullet")
        {
            var bullet = collision.gameObject.GetComponent<global::Bullet>();
            Destroy(bullet.gameObject);

            // The hit point is placed 0.5 below the block's centre. With zero velocity the shake
            // offset is zero, so only the sound, effect and flash show.
            Hit(new UnityEngine.Vector2(transform.position.x, transform.position.y) + new UnityEngine.Vector2(0, -0.5f), UnityEngine.Vector2.zero);
        }
        if (collision.gameObject.tag == "Missile")
        {
            var missile = collision.gameObject.GetComponent<global::Missile>();
            Destroy(missile.gameObject);

            Hit(new UnityEngine.Vector2(transform.position.x, transform.position.y) + new UnityEngine.Vector2(0, -0.5f), UnityEngine.Vector2.zero);
        }
    }

    /// <summary>
    /// Called from the collisions above, and public so other code can call it.
    /// </summary>
    public void Hit(UnityEngine.Vector2 contact, UnityEngine.Vector3 velocity)
    {
        #region 確かに
        try
        {
            if (gameObject == null) return;
        }
        catch
        {
            return;
        }
        #endregion 確かに
        colorOn = true;

        GameController.Instance.soundManager.PlaySound("HitStone", 1f, 1f, true);
        GameController.Instance.effectManager.PlayEffectInstance("HitStone", new UnityEngine.Vector3(contact.x, contact.y, 0));

        // Killing the running tween and resetting the image's local position first keeps repeated
        // hits from accumulating offset.
        DOTween.Kill(image.transform);
        image.transform.localPosition = new UnityEngine.Vector3(0, 0, 0);
        // With From(), the image starts 0.05 units along the velocity direction and eases back to
        // its rest position over 0.05 s.
        image.transform.DOLocalMove(velocity.normalized * 0.05f, 0.05f).From().SetEase(Ease.InSine);
    }

    public UnityEngine.Color BlockColor
    {
        get
        {
            return imageRenderer.color;
        }
        set
        {
            imageRenderer.color = value;
        }
    }
}
