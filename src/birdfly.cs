/*
 * Moves a pooled bird between random waypoints with LeanTween until it escapes or is shot. Each
 * time a tween ends at its target, Update calls moveBird for the next leg. After gm.escaperound
 * legs, or once the gun has set escapebird, moveBird counts the bird as missed and sends it to the
 * escape point. Arriving there reloads the gun, lets the spawner respawn and despawns the bird,
 * while die and coindie despawn it early and leave a death sprite.
 */
using UnityEngine;

public class birdfly : MonoBehaviour
{

    public int roundcount = 0;
    Transform target;
    float speed;
    public GameObject[] diesprite;
    Transform movePosition;
    Transform excapepos;
    public float excapRound = 5;
    int counter = 0, spareCounter = 0;
    public int pose;
    bool flew;
    GameManager gm;
    gunrotate gr;
    spawnBird spb;
    UIController uic;
    // Use this for initialization
    void Awake()
    {




    }
    void OnEnable()
    {

        // The manager references are found only once, so a reused pooled bird keeps them, but the
        // counters and waypoint lookups are reset on every enable.
        if (gr == null)
        {
            gr = FindObjectOfType<gunrotate>();
            gm = FindObjectOfType<GameManager>();
            uic = FindObjectOfType<UIController>();
        }
        counter = 0;
        excapepos = GameObject.Find("excapepos").transform;
        movePosition = GameObject.Find("birdMovePositions").transform;
        roundcount = 0;




    }

    private void Start()
    {
        if (!SoundManager.sound_is_on)
        {
            GetComponent<AudioSource>().enabled = false;
        }
        else
        {
            GetComponent<AudioSource>().enabled = true;
        }
        spb = FindObjectOfType<spawnBird>();
      


    }
    // Update is called once per frame
    void Update()
    {
        if (gm.roundstarted)
        {

            if (target != null)
            {
                // Update acts only after moveBird has set a target, and the 0.01 tolerance catches
                // the end of the tween.
                if (Vector3.Distance(target.position, transform.position) < .01f)
                {
                    if (target != excapepos)
                    {
                        moveBird();

                    }
                    else
                    {
                        gr.reloadshots();
                        gr.escapebird = false;

                        spb.respawnbird();
                        EZ_Pooling.EZ_PoolManager.Despawn(this.transform);
                    }
                }
            }
        }
        else
        {
            if (gameObject.activeSelf)
            {
                EZ_Pooling.EZ_PoolManager.Despawn(this.transform);
            }
        }
    }
    public void moveBird()
    {

        // roundcount counts legs already flown: with escaperound 5, calls at 0 through 4 pick
        // waypoints and the sixth call escapes.
        if (roundcount < gm.escaperound && gr.escapebird == false)
        {
            if (gameObject.name == "gold")
            {
                speed = 30;
            }
            else
            {
                speed = gm.birdspeed;
            }
            target = movePosition.GetChild(Random.Range(0, movePosition.childCount));
            // A waypoint at the bird's exact x, or farther than gm.maxdist, is rejected and a
            // fresh one is drawn by recursion.
            if (target.position.x == transform.position.x || Vector2.Distance(target.position, transform.position) > gm.maxdist)
            {
                moveBird();
                return;
            }
            roundcount++;
        }
        else
        {
            gm.spawnnedbirds--;
            uic.setbirdkilled(false, gm.birdtoshoot - 1);
            target = excapepos;
            speed = 30;
            roundcount = 0;
            // birdtoshoot is the 1-based slot in the UI row of ten, and at 10 the round advances
            // instead.
            if (gm.birdtoshoot < 10)
            {
                gm.birdtoshoot++;
            }
            else
            {

                gm.incrementround();
            }
        }
        if (target.transform.position.x < transform.position.x)
        {

            transform.localScale = new Vector3(-1, 1, 1);
        }
        else
        {
            transform.localScale = new Vector3(1, 1, 1);
        }
        float distance = Vector3.Distance(target.transform.position, transform.position);

        // The tween duration is distance over speed, so a 15-unit leg at speed 30 takes 0.5 s.
        LeanTween.move(gameObject, target.position, distance / speed);

    }
    public void die()
    {
        gm.spawnnedbirds--;

        EZ_Pooling.EZ_PoolManager.Spawn(diesprite[0].transform, transform.position, Quaternion.identity);
        EZ_Pooling.EZ_PoolManager.Despawn(this.transform);
    }
    public void coindie()
    {
        gm.spawnnedbirds--;

        EZ_Pooling.EZ_PoolManager.Spawn(diesprite[0].transform, transform.position, Quaternion.identity);
        EZ_Pooling.EZ_PoolManager.Despawn(this.transform);
    }
}
