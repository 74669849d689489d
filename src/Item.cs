/*
 * An item's sprite, which the wish list matches it by, and its point value.
 */
using UnityEngine;

public class Item : MonoBehaviour
{
    public Sprite itemSprite;
    public int pointValue;
}
