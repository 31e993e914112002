/*
 * Holds inspector references to the special page's three pack buttons and four coin buttons;
 * ShopUI.UnlockSnakePack hides pack buttons through it.
 */
using UnityEngine;

public class Special : MonoBehaviour
{
    public SnakePackButton snakePackButton0;

    public SnakePackButton snakePackButton1;

    public SnakePackButton snakePackButton2;

    public CoinButton coinButton0;

    public CoinButton coinButton1;

    public CoinButton coinButton2;

    public CoinButton coinButton3;

    private void Awake()
    {
    }
}
