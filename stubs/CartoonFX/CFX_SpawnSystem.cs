// Stand-in for the Cartoon FX script CFX_SpawnSystem: spawns copies of an effect object, reusing the copies that went
// inactive.
using System.Collections.Generic;
using UnityEngine;

public class CFX_SpawnSystem : MonoBehaviour
{
    private static readonly Dictionary<GameObject, List<GameObject>> spawned = new Dictionary<GameObject, List<GameObject>>();

    static CFX_SpawnSystem()
    {
        Engine.OnReset += spawned.Clear;
    }

    public static GameObject GetNextObject(GameObject sourceObj, bool activateObject = true)
    {
        if (!spawned.TryGetValue(sourceObj, out List<GameObject> copies))
        {
            spawned[sourceObj] = copies = new List<GameObject>();
        }
        copies.RemoveAll(c => c == null);
        GameObject copy = copies.Find(c => !c.activeSelf);
        if (copy == null)
        {
            copy = Instantiate(sourceObj);
            copies.Add(copy);
        }
        copy.SetActive(activateObject);
        return copy;
    }
}
