using UnityEngine;

public class coindie : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    /// <summary>
    /// Returns this object to the pool and spawns the next bird at once.
    /// </summary>
    public void die()
    {
        EZ_Pooling.EZ_PoolManager.Despawn(this.transform);
        FindObjectOfType<spawnBird>().SpawnBird();
    }
}
