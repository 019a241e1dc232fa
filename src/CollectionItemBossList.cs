/*
 * Numbers the boss entries set in the Inspector by list order from 1, which becomes each entry's
 * boss id, and shows or hides its own object.
 */
using System.Collections.Generic;
using UnityEngine;

public class CollectionItemBossList : MonoBehaviour
{
    [SerializeField]
    private List<CollectionItemBossListItem> list;

    public void Initialize()
    {
        int i = 1;
        foreach (CollectionItemBossListItem item in list)
        {
            item.SetBossId(i);
            i++;
        }
    }

    public void Show()
    {
        gameObject.SetActive(true);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }
}
