/*
 * Reacts to the player car's collisions and triggers. Hitting a fence only plays a sound. Hitting
 * a solid CarAI-tagged object plays a crash sound, shows a particle effect and tells ControlCar to
 * stop the car; one second later it opens the failure screen that matches currentMode. Touching a
 * CarAI-tagged trigger instead counts a coin and lowers AIControl's spawn count so it can place
 * another.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Heyzap;

public class CarEnvent : MonoBehaviour
{
   [SerializeField] AudioClip m_AudioFence;

   [SerializeField] AudioClip m_AudioCarAI;

   [SerializeField] GameObject particle;
   [SerializeField] AudioClip m_AudioBackground;

   [SerializeField] ControlCar controlcar;
   [SerializeField] Image ScreenFailed;
   [SerializeField] Image ScreenFailedMode2;

   [SerializeField] GameObject FailedMode5;

   [SerializeField] AIControl Aicontrol;

   [SerializeField] GameManager gameManager;

   bool showDialogMode2;

   int countCoin;
    // Start is called before the first frame update
    void Start()
    {
        // Read once here, so a later change in GameManager does not reach the mode 2 check.
        showDialogMode2 = gameManager.getShowDialogMode2();
    }

    /// <summary>
    /// Each sleep coroutine waits one second of scaled time, then opens one failure screen; they
    /// differ only in which screen.
    /// </summary>
    IEnumerator sleep()
    {

         yield return new WaitForSeconds(1f);

         activeScreen();
    }

    IEnumerator sleep2()
    {

         yield return new WaitForSeconds(1f);

         activeScreenFailedMode2();
    }

    IEnumerator sleep3()
    {

        yield return new WaitForSeconds(1f);

        activeFailedMode5();
    }

    void activeScreen()
    {
        ScreenFailed.gameObject.SetActive(true);
    }

    void activeScreenFailedMode2()
    {
        ScreenFailedMode2.gameObject.SetActive(true);   
    }

    void activeFailedMode5()
    {
        FailedMode5.gameObject.SetActive(true);     
    }

    





void OnCollisionEnter(Collision col)
    {
        switch (col.gameObject.tag)
        {
            case "Fence":
     
                // Each sound gets its own short-lived object: DestroyAfterSecond removes it after
                // one second, and DontDestroyOnLoad keeps it through a scene load until then.
                AudioSource a = new GameObject().AddComponent<AudioSource>();
                a.gameObject.AddComponent<DestroyAfterSecond>();
                a.PlayOneShot(m_AudioFence);
                DontDestroyOnLoad(a);
                      
                break;
            case "CarAI":

                // Modes 1 and 3 share ScreenFailed with mode 5; mode 2 reacts only when
                // showDialogMode2 is true, and any other mode ignores the hit.
                if(PlayerPrefs.GetInt("currentMode")== 1 || PlayerPrefs.GetInt("currentMode")== 3){

                a = new GameObject().AddComponent<AudioSource>();
                a.gameObject.AddComponent<DestroyAfterSecond>();
                a.PlayOneShot(m_AudioCarAI);
                DontDestroyOnLoad(a);
                particle.SetActive(true);
                // Clears CarMissonFalse in ControlCar, which brakes the car down to zero and stops
                // its idle creep.
                controlcar.SetSpeed();

                StartCoroutine(sleep());

                Debug.Log("mode  khac 2");
                }
                else if(PlayerPrefs.GetInt("currentMode") == 2 && showDialogMode2) {

                a = new GameObject().AddComponent<AudioSource>();
                a.gameObject.AddComponent<DestroyAfterSecond>();
                a.PlayOneShot(m_AudioCarAI);
                DontDestroyOnLoad(a);
                particle.SetActive(true);
                controlcar.SetSpeed();
                Debug.Log("mode 2");
                 StartCoroutine(sleep2());
                }
                else if(PlayerPrefs.GetInt("currentMode") == 4)
                {
                    a = new GameObject().AddComponent<AudioSource>();
                a.gameObject.AddComponent<DestroyAfterSecond>();
                a.PlayOneShot(m_AudioCarAI);
                DontDestroyOnLoad(a);
                particle.SetActive(true);
                controlcar.SetSpeed();
                Debug.Log("mode 4");
                 StartCoroutine(sleep3());
                }else if(PlayerPrefs.GetInt("currentMode") == 5)
                {
                    a = new GameObject().AddComponent<AudioSource>();
                a.gameObject.AddComponent<DestroyAfterSecond>();
                a.PlayOneShot(m_AudioCarAI);
                DontDestroyOnLoad(a);
                particle.SetActive(true);
                controlcar.SetSpeed();
                
                 StartCoroutine(sleep());
                }
                             
                break;
            default:

                break;
        }
    }

    public int getCoins()
    {
        return countCoin;
    }
    /// <summary>
    /// Runs only when one of the colliders is a trigger, so CarAI-tagged triggers act as pickups
    /// while solid ones go to OnCollisionEnter.
    /// </summary>
    private void OnTriggerEnter(Collider col)
    {
        switch (col.gameObject.tag)
        {
            case "BonusScore":
                Debug.Log("Cong diem");
            break;
            case "CarAI":
                countCoin += 1;

                // Lowering the spawner's count lets it place a replacement; the pickup is hidden
                // rather than destroyed.
                Aicontrol.setDem(Aicontrol.getDem() - 1);

                col.gameObject.SetActive(false);
            break;
            default:

                break;
        }
    }

   

    
}
