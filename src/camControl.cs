/*
 * Turns the camera from gyroscope rotation rates while the game is not over, applying yaw to a
 * created parent object and pitch to the camera itself.
 */
using UnityEngine;

public class camControl : MonoBehaviour
{

    private GameObject cameraparent;
    GameManager gm;
    // Use this for initialization
    void Start()
    {
        cameraparent = new GameObject("camerapatent");
        cameraparent.transform.position = this.transform.position;
        this.transform.parent = cameraparent.transform;

        Input.gyro.enabled = true;
        gm = FindObjectOfType<GameManager>();
    }

    // Update is called once per frame
    void Update()
    {


    }




    private void FixedUpdate()
    {
     
        if (gm.Gameover == false)
        {


            cameraparent.transform.Rotate(0, -Input.gyro.rotationRateUnbiased.y, 0);
            this.transform.Rotate(-Input.gyro.rotationRateUnbiased.x, 0, 0);
            // Each rotation is clamped through its quaternion component with w held at 1, which
            // limits yaw and pitch to roughly 23 degrees either side.
            cameraparent.transform.rotation = new Quaternion(0, Mathf.Clamp(cameraparent.transform.rotation.y, -.2f, .2f), 0, 1);
            this.transform.rotation = new Quaternion(Mathf.Clamp(transform.rotation.x, -.2f, .2f), transform.rotation.y, transform.rotation.z, 1);
        }
    }


    public void resetcamera()
    {
        cameraparent.transform.eulerAngles = Vector3.zero;
        this.transform.eulerAngles = Vector3.zero;
    }

}
