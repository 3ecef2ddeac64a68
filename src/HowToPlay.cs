/*
 * Walks through a tutorial, one call of next at a time. Start shows touch[0]. Calls with dem 0 to
 * 2 show touch[dem] and hide the previous one, and calls with dem 0 to 3 set the matching text, so
 * the fourth call shows "FINISH !". The fifth call loads scene 0.
 */
using UnityEngine;
using UnityEngine.UI;

public class HowToPlay : MonoBehaviour
{
    [SerializeField]
    private GameObject[] touch;

    [SerializeField]
    private Text Tutorial;

    string[] ArrayTutorial = {"FOLLOW BELOW INSTRUCTION TO SPEED UP.","FOLLOW BELOW INSTRUCTION TO BREAK.", "FOLLOW BELOW INSTRUCTION TO MOVE LEFT AND RIGHT. ","FINISH !" };
	int dem;
	// Use this for initialization
	void Start () {
	    touch[0].SetActive(true);
	}
	 public void next () {
	     if(dem<3)
	     {
	                touch[dem].SetActive(true);  
	     if (dem > 0)
	     {
	         touch[dem-1].SetActive(false);      
	     }
	     }
	     if(dem<4)
	     {
            Tutorial.text = ArrayTutorial[dem];
	     }  
	     
	     dem++;
	     if(dem == 5)
	     {
	         Application.LoadLevel(0);   
	     }
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
