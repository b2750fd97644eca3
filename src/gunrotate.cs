/*
 * Aims the gun with the gyroscope and fires it on a tap, deciding hits with a 2D raycast. Start
 * wraps the gun in a new gunparent under the main camera, so yaw turns the parent and pitch turns
 * the gun, and it counts the active shot icons to set shots and the reload size pershots. A hit
 * kills the bird or coin, scores it and advances the round's target slot. Running out of shots
 * sets escapebird, which makes birdfly send its bird away, and birdfly calls reloadshots when that
 * bird reaches the escape point.
 */
using UnityEngine;

public class gunrotate : MonoBehaviour
{

    private GameObject gunparent;
    public GameObject FireBlast;
    public GameObject shotsremaining;
    /// <summary>
    /// time counts seconds since the last shot, and Update hides the muzzle blast once it passes
    /// blasttime, 0.1 s.
    /// </summary>
    float blasttime = 0.1f, time = 0;
    GameManager gm;
    [HideInInspector]
    public bool escapebird;
    /// <summary>
    /// canshoot is cleared on each shot and set again only when the touch ends, so a held finger
    /// fires once.
    /// </summary>
    bool canshoot = true;
    public int shots, pershots;
    public Transform TargetPoint,crosshair;
    public UIController uic;
    AudioSource adsc;
    public GameObject resetbutton, tutorialpanel;
    public AudioClip[] audioclips;
    float buttonpos;
    sounds sound;

    void Start()
    {
        tutorialpanel.SetActive(true);
        sound = FindObjectOfType<sounds>();
        adsc = GetComponent<AudioSource>();
        gm = FindObjectOfType<GameManager>();
        uic = FindObjectOfType<UIController>();
        gunparent = new GameObject("gunparent");
        gunparent.transform.position = this.transform.position;
        this.transform.parent = gunparent.transform;
        gunparent.transform.parent = Camera.main.transform;
        crosshair.position = new Vector3(crosshair.position.x, crosshair.position.y, 0);
        Input.gyro.enabled = true;

        FireBlast.SetActive(false);
        buttonpos = resetbutton.GetComponent<RectTransform>().anchoredPosition.y;
        for (int i = 0; i < shotsremaining.transform.childCount; i++)
        {
            if (shotsremaining.transform.GetChild(i).gameObject.activeSelf)
            {
                shots += 1;
            }
        }
        Debug.Log("shots :" + shots);
        pershots = shots;
    }
    private void Update()
    {
        time += Time.deltaTime;
        if (time > blasttime && FireBlast.activeSelf)
        {
            FireBlast.SetActive(false);
        }

    }
    private void FixedUpdate()
    {
      
        if (gm.Gameover == false)
        {
            Debug.DrawRay(TargetPoint.position, TargetPoint.transform.forward * 1000);
            gunparent.transform.Rotate(0, -Input.gyro.rotationRateUnbiased.y, 0);
            this.transform.Rotate(-Input.gyro.rotationRateUnbiased.x, 0, 0);
            if (Input.touchCount > 0)
            {
                if (gm.roundstarted)
                {
                    if (Input.GetTouch(0).phase == TouchPhase.Began)
                    {
                        if (tutorialpanel.activeSelf)
                        {
                            tutorialpanel.SetActive(false);
                        }
                        // Taps in the bottom quarter of the screen or in its top 70 pixels do not
                        // fire.
                        if (Input.GetTouch(0).position.y > Screen.height / 4
                            && Input.GetTouch(0).position.y < Screen.height - 70
                            && shots > 0 && canshoot)
                        {
                            time = 0;
                            canshoot = false;
                            RaycastHit2D hit;
                            hit = Physics2D.Raycast(TargetPoint.position, TargetPoint.transform.forward);
                            if (hit.collider != null)
                            {
                                if (hit.collider.tag == "bird")
                                {
                                    hit.collider.gameObject.GetComponent<birdfly>().die();
                                    print(hit.collider.name);
                                    // The score uses the shot count before this shot is spent,
                                    // with integer division: 3 shots in round 3 gives 3*3/2 = 4.
                                    gm.UpdateScore(shots * gm.round/2);

                                    // The current slot birdtoshoot - 1 is marked as hit, and after
                                    // slot 10 the round advances instead of the slot.
                                    uic.setbirdkilled(true, gm.birdtoshoot - 1);

                                    if (gm.birdtoshoot < 10)
                                    {
                                        gm.birdtoshoot += 1;
                                        
                                    }
                                    else
                                    {
                                        gm.incrementround();
                                    }

                                    sound.playaudio(0);

                                }
                                else if (hit.collider.tag == "coin")
                                {
                                    hit.collider.gameObject.GetComponent<birdfly>().die();
                                    print(hit.collider.name);
                                    gm.UpdateCoins(1);

                                    uic.setbirdkilled(true, gm.birdtoshoot - 1);

                                    if (gm.birdtoshoot < 10)
                                    {
                                        gm.birdtoshoot += 1;
                                       
                                    }
                                    else
                                    {
                                        gm.incrementround();
                                    }

                                    sound.playaudio(1);

                                }
                            }

                            shots = shots - 1;
                            // Icons are hidden from the highest index down: going from 3 shots to
                            // 2 hides child 2.
                            shotsremaining.transform.GetChild(shots).gameObject.SetActive(false);
                          
                            

                            // With no shots left, the flying bird's next moveBird call sends it to
                            // the escape point.
                            if (shots <= 0)
                            {
                                escapebird = true;
                            }
                            if (SoundManager.sound_is_on)
                            {
                                adsc.PlayOneShot(audioclips[0]);
                            }
                            FireBlast.SetActive(true);
                        }
                        else
                        {
                            // Reached when the tap is outside the firing band, no shots remain or
                            // canshoot is still false, so only a sound plays.
                            if (SoundManager.sound_is_on)
                            {
                                adsc.PlayOneShot(audioclips[1]);
                            }
                        }
                    }
                    else
                    if (Input.GetTouch(0).phase == TouchPhase.Ended)
                    {
                        canshoot = true;
                    }
                }
            }


        }


    }



    /// <summary>
    /// Restores shots to the count found in Start and shows that many icons, counting up from index
    /// 0.
    /// </summary>
    public void reloadshots()
    {
        shots = pershots;
        for (int i = 0; i < pershots; i++)
        {
            shotsremaining.transform.GetChild(i).gameObject.SetActive(true);

        }
    }
}
