/*
 * Returns this pooled object to the pool once it falls below y = -11 while a round is running,
 * then asks the bird spawner to bring out another.
 */
using UnityEngine;

public class birdDie : MonoBehaviour
{
    spawnBird spb;
    gunrotate gr;
    GameManager gm;
    // Use this for initialization
    void Start()
    {
        spb = FindObjectOfType<spawnBird>();
        gr = FindObjectOfType<gunrotate>();
        gm = FindObjectOfType<GameManager>();
    }

    // Update is called once per frame
    void Update()
    {
        if (gm.roundstarted)
        {
            if (transform.position.y < -11)
            {
                EZ_Pooling.EZ_PoolManager.Despawn(this.transform);
                Debug.Log(gm.spawnnedbirds);
                spb.respawnbird();
            }
        }
    }


}
