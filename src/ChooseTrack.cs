using UnityEngine;

public class ChooseTrack : MonoBehaviour
{
    [SerializeField]
    private int track;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void btnback()
    {
        Application.LoadLevel(2);
    }
    public void btnNext()
    {
         // NoLimitStreet reads this value to choose road segments, where 1 and 2 are the known
         // tracks.
         PlayerPrefs.SetInt("currentTrack", track);
         Application.LoadLevel(4);
         Debug.Log(PlayerPrefs.GetInt("currentTrack"));
    }
}
