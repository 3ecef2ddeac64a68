/*
 * Moves the player car from UI button flags. The button methods only set booleans, and FixedUpdate
 * reads them each physics step. From them it tilts the mesh and slides the car sideways, changes
 * speed, and moves the car, camFocus and CarAI forward by the same amount so their spacing stays
 * fixed. SetSpeed, called on a crash, switches the car into a stopping state that outweighs the
 * other speed changes.
 */
using UnityEngine;

public class ControlCar : MonoBehaviour
{
    [SerializeField] Transform car;

    [SerializeField] Transform cam;
    [SerializeField] Transform Meshcar;

    [SerializeField] Transform camFocus;

    [SerializeField] WheelCollider[] m_wheelCollider;
    [SerializeField] Rigidbody[] m_Rigidbody;

    [SerializeField] Transform[] Whell_transform;

    [SerializeField] Transform CarAI;

  
    Rigidbody m_rigidbody;
    Rigidbody cam_rigidbody;
    Vector3 vt3left, vt3right;

    bool CarMissonFalse = true;
    //tham chiếu các biến
    bool isleft, isright, isunleft,isunright,isforward,isbrake;
    Transform leftcar;
    float speed;
    Vector3 Xoay;
    Vector3 wheel = new Vector3();
    int tocdo = 50;
    int tocdonghieng = 5;
    int tocdotoi = 60;
    float valuetorque = 20f;



    // Start is called before the first frame update
    void Start()
    {
        m_rigidbody = gameObject.GetComponent<Rigidbody>();
        cam_rigidbody = cam.GetComponent<Rigidbody>();
        Xoay.z = 0;


    }

    public void left(){
        isleft = true;
    }

    public void right(){
        isright = true;
    }

    /// <summary>
    /// isunleft is never cleared, so after the first release the tilt eases back whenever neither
    /// button is held.
    /// </summary>
    public void unleft(){
        isleft = false;
        isunleft = true;
    }

    public void unright(){
        isright = false;
        isunright = true;
    }

    public void Forward(){
        isforward = true;
    }

    public void  UnForword()
    {
        isforward = false;

    }

    public float getSpeed()
    {
        return this.speed;
    }

    public void Brake(){
        isbrake = true;
    }

    public void UnBrake()
    {
        isbrake = false;
    }

    public void SetSpeed()
    {
        CarMissonFalse = false;
    }
    void FixedUpdate()
    {
        bool DelayBrake = true;
        if (isleft)
        { 
            // Tilt changes by 10 degrees per second and stops near -10 while the car slides left 5
            // units per second along its local x.
            if(Xoay.z > -10f) //ngang xe va cam
                Xoay.z -= Time.deltaTime * 10f;
                
            Meshcar.eulerAngles = Xoay;
            car.transform.Translate(new Vector3(-5, 0, 0) * Time.deltaTime);
        }
        if (!isleft && !isright && isunleft)
        {
            vt3left.x = 0;
            vt3right.x = 0;
            if(Xoay.z < 0)
                Xoay.z += Time.deltaTime * 10f;
            Meshcar.eulerAngles = Xoay;
        }

            if (isright)
        {

            if(Xoay.z < 10f) //ngang xe va cam
                Xoay.z += Time.deltaTime * 10f;
                
            Meshcar.eulerAngles = Xoay;
            car.transform.Translate(new Vector3(5, 0, 0) * Time.deltaTime);
            }
        else if (!isright && !isleft && isunright)
        {
            // Because of the else, this runs only while right is not held; it brings a right tilt
            // back to zero at 10 degrees per second.
            vt3right.x = 0;
            if(Xoay.z > 0)
                Xoay.z -= Time.deltaTime * 10f;
            Meshcar.eulerAngles = Xoay;
        }


        if (isforward)
        {
            // Gas adds 10 per second until speed passes 100, after which speed holds; from 0 this
            // takes 10 seconds.
            if(speed < 100)
            {
                speed += Time.deltaTime * 10;
                car.transform.Translate(new Vector3(0, 0, speed) * Time.deltaTime);
                camFocus.transform.Translate(new Vector3(0, 0, speed) * Time.deltaTime);
                CarAI.transform.Translate(new Vector3(0, 0, speed) * Time.deltaTime);
            }else
            {
                car.transform.Translate(new Vector3(0, 0, speed) * Time.deltaTime);
                camFocus.transform.Translate(new Vector3(0, 0, speed) * Time.deltaTime);
                CarAI.transform.Translate(new Vector3(0, 0, speed) * Time.deltaTime);
            }
                
            // Wheels turn one way at 50 degrees per second under gas and the other way at 100 when
            // coasting.
            wheel.x -= Time.deltaTime * 50;
            for (int i = 0; i < Whell_transform.Length; i++)
            {
                Whell_transform[i].eulerAngles = wheel;
            }
        }else if (!isforward)
        {

            //TẮT GA GIẢM TỐC
            if (speed > 20)
            {
                // Coasting loses 5 per second down to 20: from 100 this takes 16 seconds.
                speed -= Time.deltaTime * 5;
                car.transform.Translate(new Vector3(0, 0, speed) * Time.deltaTime);
                camFocus.transform.Translate(new Vector3(0, 0, speed) * Time.deltaTime);
                CarAI.transform.Translate(new Vector3(0, 0, speed) * Time.deltaTime);
            } else
            {
                car.transform.Translate(new Vector3(0, 0, speed) * Time.deltaTime);
                camFocus.transform.Translate(new Vector3(0, 0, speed) * Time.deltaTime);
                CarAI.transform.Translate(new Vector3(0, 0, speed) * Time.deltaTime);
            }


            wheel.x += Time.deltaTime * 100;
            // This loop is fixed at four, so Whell_transform needs at least four entries.
            for (int i = 0; i < 4; i++)
            {
                Whell_transform[i].eulerAngles = wheel;
            }
        }

        if (isbrake)
        {
            if (speed > 20)
            {
                // This adds to the coasting loss for 35 per second in total, still stopping at 20:
                // from 100 that takes about 2.3 seconds.
                speed -= Time.deltaTime * 30;
                Debug.Log("brake");
            }
        }
        else if (!isbrake && !isforward && CarMissonFalse == DelayBrake && speed < 20)
        {
            // DelayBrake is always true, so this creep of 1 per second up to 20 runs only before a
            // crash; a car at rest reaches 20 after 20 seconds.
            speed += Time.deltaTime * 1;
            Debug.Log("unbrake");
        } 

        if (CarMissonFalse == false)
        {
            wheel = Vector3.zero;
            if (speed > 0)//dung
            {

                // After a crash speed falls 50 per second and is clamped at zero, so from 60 the
                // car stops in 1.2 seconds.
                speed -= Time.deltaTime * 50;
            }
            if (speed < 0)
                speed = 0;
        }
    }
}
