/*
 * Main menu buttons: play loads scene 1, how-to-play loads scene 6, and both link buttons open the
 * same store page through Application.OpenURL.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;

public class MainMenu : MonoBehaviour
{
    public void btnPlay()
    {
        Application.LoadLevel(1);
    }

    public void btnMoreGame()
    {
        Application.OpenURL("https://play.google.com/store/apps/developer?id=TorraBex&hl=en");
    }

    public void btnWebsite()
    {
        Application.OpenURL("https://play.google.com/store/apps/developer?id=TorraBex&hl=en");
    }
    public void btnHowToPlay()
    {
        Application.LoadLevel(6);
    }

    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	    
	}
}
