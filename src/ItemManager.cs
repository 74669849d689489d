/*
 * Holds a level's items and draws distinct random ones from them; Instance looks up the active
 * ItemManager on first use and reuses it afterwards.
 */
using System.Collections.Generic;
using UnityEngine;

public class ItemManager : MonoBehaviour
{
    private static ItemManager _instance;
    public static ItemManager Instance
    {
        get
        {
            // A destroyed manager compares equal to null, so the next level's manager is looked up
            // again.
            if (_instance == null)
            {
                _instance = FindObjectOfType<ItemManager>();
            }
            return _instance;
        }
    }

    public List<Item> items = new List<Item>();

    /// <summary>
    /// Picks count different items at random, or all of them when there are fewer.
    /// </summary>
    public List<Item> GetRandomItems(int count)
    {
        // Picking from a copy and removing each pick keeps the picks distinct and leaves items
        // untouched.
        List<Item> left = new List<Item>(items);
        List<Item> picked = new List<Item>();
        while (picked.Count < count && left.Count > 0)
        {
            int i = Random.Range(0, left.Count);
            picked.Add(left[i]);
            left.RemoveAt(i);
        }
        return picked;
    }
}
