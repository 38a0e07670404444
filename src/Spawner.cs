/*
 * Spawns a copy of objectToBeSpawn at the spawner's position after firstSpawnTime seconds and then
 * every repeatTime seconds. Each copy is tagged tagObject and given a DestroyOnCollision whose
 * objectTag is tagDestroyer.
 */
using UnityEngine;

public class Spawner : MonoBehaviour
{
    public Object objectToBeSpawn;
    public float repeatTime;
    public float firstSpawnTime;
    public string tagObject;
    public string tagDestroyer;

    private float timer;

    void Start () {
        // SpawnObject is found by name, so renaming it stops spawning without a compile error.
        InvokeRepeating ("SpawnObject", firstSpawnTime, repeatTime);
	}

	void Update () {
		
	}

    void SpawnObject(){
        GameObject collectiblesObject = Instantiate (objectToBeSpawn, new Vector3 (transform.position.x, transform.position.y, transform.position.z), Quaternion.identity) as GameObject;
        collectiblesObject.tag = tagObject;
        collectiblesObject.AddComponent<DestroyOnCollision> ();
        DestroyOnCollision destroyScript = collectiblesObject.GetComponent<DestroyOnCollision> ();
        destroyScript.objectTag = tagDestroyer;
    }
}
