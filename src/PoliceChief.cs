/*
 * Keeps a list of spawned cops: AddCop copies the prefab to the chief's position and records it,
 * and ClearAllCops destroys each one and empties the list.
 */
using System.Collections.Generic;
using UnityEngine;

public class PoliceChief : MonoBehaviour
{
    public GameObject copPrefab;
    public List<GameObject> cops = new List<GameObject>();

    // Brings in one more cop at the chief's position.
    public void AddCop()
    {
        GameObject cop = Instantiate(copPrefab);
        cop.transform.position = transform.position;
        cops.Add(cop);
    }

    public void ClearAllCops()
    {
        foreach (GameObject cop in cops)
        {
            Destroy(cop);
        }
        cops.Clear();
    }
}
