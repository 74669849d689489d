/*
 * One wish-list entry in a UI grid: it shows an item sprite, places itself by column and row, and
 * marks itself collected.
 */
using UnityEngine;
using UnityEngine.UI;

public class WishItem : MonoBehaviour
{
    public RectTransform rectTrans;
    public Image itemIcon;
    public Image checkIcon;
    public Sprite checkedBoxSprite;
    public Sprite unCheckedBoxSprite;

    public bool isCollected = false;


    public void SetPosition(float x, float y)
    {
        // x is the column and y is the row. For x=1, y=2 the left edge is 100, the right edge is
        // 200, and both vertical offsets are -60.
        rectTrans.offsetMin = new Vector2(x * 100, y * -30);
        rectTrans.offsetMax = new Vector2((x + 1) * 100, y * -30);
    }

    public void SetItem(Sprite sprite)
    {
        itemIcon.sprite = sprite;
    }

    public void CheckItem()
    {
        isCollected = true;
        checkIcon.sprite = checkedBoxSprite;
        checkIcon.color = Color.white;
    }
}
