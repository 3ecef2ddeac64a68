/*
 * Pulls this object each physics step toward a point height above and distance behind its target,
 * or in front when followBehind is off.
 */
using UnityEngine;




public class FollowCamera : MonoBehaviour

{

    public Transform target = null;

    public float distance = 3.0f;

    public float height = 3.0f;

    public float damping = 5.0f;

    public bool smoothRotation = true;

    public bool followBehind = true;

    public float rotationDamping = 10.0f;

    public void SetTarget(Transform _target)
    {
        target = _target;
    }
    

    void FixedUpdate()

    {

        if(!target)

            return;

        

        Vector3 wantPos;

        if(followBehind)

            wantPos = target.TransformPoint(0, height, -distance);

        else

            wantPos = target.TransformPoint(0, height, distance);

        

       // Covers deltaTime times damping of the remaining gap each step: with damping 5 and a 0.02
       // step, that is 10 percent.
       transform.position = Vector3.Lerp ( transform.position, wantPos, Time.deltaTime*damping);

    }

    

}
