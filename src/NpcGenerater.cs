/*
 * Spawns NpcCount copies of NpcPrefab once at startup, each at a random point and random heading,
 * parented under this object.
 */
using UnityEngine;


public class NpcGenerater : MonoBehaviour
{
    public GameObject NpcPrefab;
    public int NpcCount;
	void Start()
    {
        // A zero or negative NpcCount spawns nothing.
        for (int i = 0; i < NpcCount; i++)
        {
            //region generate
            Vector3 position = new Vector3(Random.Range(-50f, 50f), 15, Random.Range(-15f, 15f));
            //create
            GameObject npc = Instantiate(NpcPrefab, position, Quaternion.Euler(0f, Random.Range(0f, 360f), 0f)) as GameObject;
            npc.transform.SetParent(this.transform);
        }
    }
}
