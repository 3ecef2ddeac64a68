/*
 * Shows a loading bar while scene 5 loads after a one-second wait. DontDestroyOnLoad keeps this
 * object, so Update goes on running in the new scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class LoadingProcess : MonoBehaviour
{

    [SerializeField]
    private Text percent;
    [SerializeField]
    private Image process;

    float M_Percent;
    void Start()
    {
        StartCoroutine(Gaming());
        DontDestroyOnLoad(gameObject);
    }

    IEnumerator Gaming()
    {
        yield return new WaitForSeconds(1);
        Application.LoadLevel(5);
    }
    void Update()
    {
        if (M_Percent >= 100)
            return;

        // The bar fills at 100 per second and takes about 0.9 seconds to reach 90. It then holds
        // until no object named "bgSound" exists, when it jumps to 100.
        if (M_Percent < 90)
        {
            M_Percent += Time.deltaTime * 100;
            process.fillAmount = M_Percent / 100;
        }

        if (!GameObject.Find("bgSound"))
        {
            M_Percent = 100;
            process.fillAmount = M_Percent / 100;
        }

        if (M_Percent >= 100)
            M_Percent = 100;
    }
}
