/*
 * Moves on to scene 3 only after a game mode is chosen; while the stored currentMode is 0 or less,
 * which is the value the car screen's LoadKey leaves, it shows a prompt instead, and back loads
 * the previous scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChooseMost : MonoBehaviour
{
    [SerializeField]
    private Text txtnotify;
	// Use this for initialization
	void Start () {
	    
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void btnNext()
    {
        if (PlayerPrefs.GetInt("currentMode") <= 0)
        {
            txtnotify.text = "Please select the game mode !";
        }
        else
        {
            Application.LoadLevel(3);
        }
    } 
    public void btnBack()
    {
        Application.LoadLevel(Application.loadedLevel-1);
    } 
    
}
