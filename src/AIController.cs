/*
 * Drives an object forward along its own z axis at speed units per second, but only after Run sets
 * allow; Stop halts it again.
 */
using UnityEngine;

public class AIController : MonoBehaviour
{
    [SerializeField] float speed;
    [SerializeField] bool allow;

    int countCoins = 0;

    void FixedUpdate()
    {
        if (allow)//Xe Chay
        {
            transform.Translate(Vector3.forward * Time.deltaTime * speed);
        }
    }

    public void Run()
    {
        allow = true;
    }

    public void Stop()
    {
        allow = false;
    }


}
