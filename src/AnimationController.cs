using System;
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class AnimationController : MonoBehaviour {

    public CameraView mCameraView;

    [SerializeField]
    private GameObject[] objArr1;
    private RaycastHit2D raycast;
    [SerializeField]
    private Boolean isAni;

    float time;


    void Start () {
        isAni = true;
    }
    // Update is called once per frame
    void Update () {


        raycast = Physics2D.Raycast(new Vector2(Input.mousePosition.x, Input.mousePosition.y), new Vector2(0.0f, 0.0f));

        if (Input.GetMouseButtonDown(0) && raycast.collider != null && raycast.collider.gameObject.tag.Equals("area color"))
        {
            // A press on a colouring area skips the pause below.
            isAni = false;
        }

        if (Input.GetMouseButtonDown(0) && isAni == true)
        {
            foreach(GameObject animated in objArr1)
            {

                animated.GetComponent<Animator>().enabled = false;

            }

        } 
        else if (Input.GetMouseButtonUp(0))
        {
            // Each release overwrites this game time, so only the wait of the latest release resumes.
            time = Time.time;
            StartCoroutine(sleep());
            isAni = true;
           
        }

    }
    IEnumerator sleep()
    {
        yield return new WaitForSeconds(5f);

        // Only resumes when five seconds of game time have passed since the latest release; waits
        // from earlier releases end before that.
        if (Time.time >= time + 5)
            foreach (GameObject animated in objArr1)
            {

                animated.GetComponent<Animator>().enabled = true;

            }

    }
}
