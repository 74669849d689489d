/*
 * Keeps a checklist of wanted items beside the player. It builds one WishItem per item into a
 * two-column grid and scores and checks an item the first time it is dropped. The panel shows for
 * three seconds and follows the player's screen position while active. ShowItemList sets the
 * followed player transform, so it must be called before the panel is active.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class WishItemList : MonoBehaviour
{
    private Vector3 offset = new Vector3(5f, 0f, 5f);
    /// <summary>
    /// Created in Awake so that Start and SetItemList can use it.
    /// </summary>
    private Dictionary<Item, WishItem> itemCheckList;

    public RectTransform panelTransform;
    public WishItem oriWithItem;
    public Transform parentTransform;
    Transform playerTransform;

    private static WishItemList _instance;
    public static WishItemList Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<WishItemList>();
            }
            return _instance;
        }
    }

    private void Awake()
    {
        itemCheckList = new Dictionary<Item, WishItem>();
    }

    // Start is called before the first frame update
    void Start()
    {
        // kind of like mock data
        SetItemList(ItemManager.Instance.GetRandomItems(Random.Range(1, 8) + 1));
    }

    // Update is called once per frame
    void Update()
    {
        if (panelTransform.gameObject.activeSelf)
        {
            // The offset is added in screen pixels, after the world-to-screen conversion.
            panelTransform.position = Camera.main.WorldToScreenPoint(playerTransform.position) + offset;
        }
    }

    public void SetItemList(List<Item> items)
    {
        // Only the dictionary is emptied. WishItems created earlier stay under parentTransform.
        itemCheckList.Clear();
        for (int i = 0; i < items.Count; i++)
        {
            var obj = Instantiate(oriWithItem);
            obj.transform.parent = parentTransform;
            obj.SetItem(items[i].itemSprite);
            // Column i % 2, row i / 2. For example, i=3 goes to column 1, row 1.
            obj.SetPosition(i % 2 , i / 2);
            // Dictionary.Add throws ArgumentException if the same Item appears twice in items.
            itemCheckList.Add(items[i], obj);
        }

    }


    /// <summary>
    /// Items not on the list, or already collected, do nothing. The check is still marked when no
    /// Score exists.
    /// </summary>
    public void DropItem(Item item)
    {
        if (itemCheckList.ContainsKey(item))
        {
            if (!itemCheckList[item].isCollected)
            {
                if (Score.Instance != null)
                {
                    Score.Instance.UpdateScore(item.pointValue);
                }
                itemCheckList[item].CheckItem();
            }
        }
    }


    public bool IsOpen()
    {
        return panelTransform.gameObject.activeSelf;
    }

    public void ShowItemList(Transform pTran)
    {
        panelTransform.gameObject.SetActive(true);
        playerTransform = pTran;
        // Restarts the three-second countdown, so repeated calls extend the display.
        StopAllCoroutines();
        StartCoroutine(Fade());
    }

    IEnumerator Fade()
    {
        yield return new WaitForSeconds(3);
        HideItemList();
    }

    public void HideItemList()
    {

        panelTransform.gameObject.SetActive(false);
    }
}
