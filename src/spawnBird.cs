/*
 * Spawns birds from a pool at random spawn points, in waves whose size depends on GameManager's
 * round. gunfound must run first, because it is the only place gr is set. Each spawn resets the
 * gun's escape flag, reloads its shots and raises GameManager.spawnnedbirds. respawnbird spawns
 * only when that count is zero or below, which GameManager.notifyround ensures.
 */
using UnityEngine;

public class spawnBird : MonoBehaviour {
    float time;
    public Transform[] Bird;
    public Transform[] spawnPos;
    float spawnTime = 6f;
    GameManager gm;
    gunrotate gr;
    public bool coin;
    int index, birdindex;
    // Use this for initialization
    void Awake () {
        gm = FindObjectOfType<GameManager>();
    }
	
	// Update is called once per frame
	void Update () {
        

	}
    public void gunfound()
    {
        gr = FindObjectOfType<gunrotate>();
        respawnbird();
    }
    public void SpawnBird()
    {
        gr.escapebird = false;
        gr.reloadshots();
        gm.spawnnedbirds++;
        // Random.Range with integers excludes its upper bound, so only the first three spawn
        // points are used.
        index = Random.Range(0, 3);
        // While coin is set, indices 1 to 4 are drawn, and drawing 4 clears the flag. Otherwise
        // the index runs from 0 to Bird.Length minus 2, so with five birds index 4 appears only
        // through the coin path.
        if (coin)
        {
            birdindex = Random.Range(1, 5);
        }else
        birdindex = Random.Range(0, Bird.Length - 1);

        if(birdindex==4)
        {
            coin = false;
        }
        Transform bd = EZ_Pooling.EZ_PoolManager.Spawn(Bird[birdindex], spawnPos[index].position, Quaternion.identity);
       bd.GetComponent<birdfly>().moveBird();
    }
    public void respawnbird()
    {if(gm.spawnnedbirds <= 0)
        { 
        // Wave sizes are: rounds 1 to 7 get one bird, 8 to 11 two, 12 to 17 one, 18 to 27 three,
        // 28 to 37 two, 38 to 47 one.
        if (gm.round < 8)
        {
            //spawn one bird
            SpawnBird();
            }
            else if (gm.round >= 8 && gm.round < 12)
        {
            //spawn 2 birds
            SpawnBird();
            SpawnBird();
        }else if(gm.round >= 12 && gm.round < 18)
        {
                //spawn one bird
            SpawnBird();

        }else if(gm.round >=18 && gm.round < 28)
        {
                //spawn only 3 birds
                SpawnBird();
                SpawnBird();
                SpawnBird();
        }else if(gm.round >= 28 && gm.round < 38)
        { 
                //spawn 2 birds
                SpawnBird();
                SpawnBird();
        }else if(gm.round >= 38 && gm.round < 48)
        {
                // spawn one bird
                SpawnBird();
        }else if(gm.round >= 48)
                // spawn one to three birds
        {
                // From round 48 on, the value is 0, 1 or 2, so each wave has one, two or three
                // birds with equal chance.
                switch (Random.Range(0,3))
                {
                    case 0: SpawnBird(); break;
                    case 1:
                    {
                        SpawnBird();
                        SpawnBird();
                        break;
                    }
                    case 2:
                    {
                            SpawnBird();
                            SpawnBird();
                            SpawnBird();
                            break;
                    }
                }
            }
        }
    }
}
