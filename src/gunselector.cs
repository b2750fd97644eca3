/*
 * Shows the gun stored under selectedgun, defaulting to index 0, and activates its shot icons
 * before telling the spawner a gun is found.
 */
using UnityEngine;

public class gunselector : MonoBehaviour
{
    [HideInInspector]
    public GameObject gun;
    int index;
    public GameObject[] Guns, shots;

    // Use this for initialization
    void Start()
    {
        if (ZPlayerPrefs.HasKey("selectedgun"))
        {
            index = ZPlayerPrefs.GetInt("selectedgun");
        }
        else
        {
            index = 0;
        }
        
            gun = Guns[index];
            gun.SetActive(true);

            // Gun index n gets n + 3 shot icons, from 3 for index 0 up to 6 for index 3, and any
            // other index activates none.
            switch (index)
            {
                case 0:
                    for (int i = 0; i < 3; i++)
                    {
                        shots[i].SetActive(true);
                    }
                    break;
                case 1:
                    for (int i = 0; i < 4; i++)
                    {
                        shots[i].SetActive(true);
                    }
                    break;
                case 2:
                    for (int i = 0; i < 5; i++)
                    {
                        shots[i].SetActive(true);
                    }
                    break;
                case 3:
                    for (int i = 0; i < 6; i++)
                    {
                        shots[i].SetActive(true);
                    }
                    break;
            }
        FindObjectOfType<spawnBird>().gunfound();
    }

    /// <summary>
    /// Sets the world rotation of the selected gun and of its parent back to zero.
    /// </summary>
    public void resetgun()
    {
        gun.transform.parent.eulerAngles = Vector3.zero;
        gun.transform.eulerAngles = Vector3.zero;
    }
}
