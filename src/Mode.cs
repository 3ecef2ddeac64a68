using UnityEngine;
using UnityEngine.UI;

public class Mode : MonoBehaviour
{
    [SerializeField]
    private int modename;
    [SerializeField]
    private Text txtmode;

	// Use this for initialization
	void Start () {
	    
	}

    public void LoadTxtMode()
    {
        // Values of 0 or less are ignored. Text is indexed from zero, so mode 1 shows txtMost[0].
        if (modename > 0)
        {
          PlayerPrefs.SetInt("currentMode", modename);
         txtmode.text = Data.txtMost[modename - 1];   
        }
    }
	// Update is called once per frame
	void Update () {
	    
	}
}
