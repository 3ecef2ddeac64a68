/*
 * Keeps the road going ahead of the object this script sits on. When its trigger meets a marker
 * named Slide1 to Slide3 (track 1) or Slide5 to Slide7 (track 2), a street piece and its fence
 * move forward to z = dem * 400, and dem grows. Start turns on the first three pieces of the
 * chosen track; the fourth piece comes in once, when dem reaches 5.
 */
using UnityEngine;

public class NoLimitStreet : MonoBehaviour
{
    [SerializeField]
    public GameObject[] street;
    [SerializeField]
    GameObject[] Fence;

    Transform vt3;
	int currentTrack;
	/// <summary>
	/// Next slot along z: a piece placed now goes to dem * 400, so dem 1 is z 400.
	/// </summary>
	int dem = 1;

	// Use this for initialization
	void Start ()
	{
	    // Track 1 uses street[0..3] with Slide1-3, and track 2 uses street[4..7] with Slide5-7.
	    // Any other value is handled as track 1.
	    currentTrack = PlayerPrefs.GetInt("currentTrack");
		if (currentTrack != 2)
		{
		    street[0].SetActive(true);
		    street[1].SetActive(true);
		    street[2].SetActive(true);
		}
		else if (currentTrack == 2 )
		{
		    street[4].SetActive(true);
		    street[5].SetActive(true);
		    street[6].SetActive(true);
		}
	}
	void OnTriggerEnter(Collider col)
	{
	    // Track 1 traced from dem 1: Slide1 puts street[1] at 400, Slide2 puts street[2] at 800,
	    // Slide3 puts street[0] at 1200, and Slide1 puts street[1] at 1600. Then Slide2 meets dem
	    // 5, puts street[3] at 2000 and street[2] at 2400, and dem jumps to 7, so Slide3 puts
	    // street[0] at 2800.
	    if (currentTrack == 1)
	    {
	        if (col.gameObject.name.Equals("Slide1"))
	        {
	            street[1].transform.position = new Vector3(0f, 0f, (dem*400));
	            Fence[1].transform.position = new Vector3(0f, 0f, (dem*400));
	            street[1].SetActive(true);
	            dem++;
	        }
	        if (col.gameObject.name.Equals("Slide2"))
	        {
	            if (dem != 5)
	            {
	                street[2].transform.position = new Vector3(0f, 0f, (dem*400));
	                Fence[2].gameObject.transform.position = new Vector3(0f, 0f, (dem*400));
	                street[2].SetActive(true);
	                dem++;
	            }
	            else if (dem == 5)
	            {
	                street[3].transform.position = new Vector3(0f, 0f, (dem*400));
	                street[3].SetActive(true);
	                street[2].transform.position = new Vector3(0f, 0f, ((dem+1)*400));
	                Fence[2].gameObject.transform.position = new Vector3(0f, 0f, (dem*400));
	                dem = dem + 2;
	            }
	        }
	        if (col.gameObject.name.Equals("Slide3"))
	        {
	            street[0].transform.position = new Vector3(0f, 0f, (dem*400));
	            Fence[0].gameObject.transform.position = new Vector3(0f, 0f, (dem*400));
	            dem++;
	        }
	    }

		// Track 2 follows the same cycle with street[4] to street[7] and Slide5 to Slide7, and
		// shares the three fences with track 1.
		if (currentTrack == 2 )
		{
		    if (col.gameObject.name.Equals("Slide5"))
		    {
		        street[5].transform.position = new Vector3(0f, 0f, (dem*400));
		        Fence[1].transform.position = new Vector3(0f, 0f, (dem*400));
		        street[5].SetActive(true);
		        dem++;
		    }
		    if (col.gameObject.name.Equals("Slide6"))
		    {
		        if (dem != 5)
		        {
		            street[6].transform.position = new Vector3(0f, 0f, (dem*400));
		            Fence[2].gameObject.transform.position = new Vector3(0f, 0f, (dem*400));
		            street[6].SetActive(true);
		            dem++;
		        }
		        else if (dem == 5)
		        {
		            street[7].transform.position = new Vector3(0f, 0f, (dem*400));
		            street[7].SetActive(true);
		            street[6].transform.position = new Vector3(0f, 0f, ((dem+1)*400));
		            Fence[2].gameObject.transform.position = new Vector3(0f, 0f, (dem*400));
		            dem = dem + 2;
		        }
		    }
		    if (col.gameObject.name.Equals("Slide7"))
		    {
		        street[4].transform.position = new Vector3(0f, 0f, (dem*400));
		        Fence[0].gameObject.transform.position = new Vector3(0f, 0f, (dem*400));
		        dem++;
		    }
		}

		// Any stored track other than 1 and 2, such as the 0 that the car screen writes, uses the
		// track 1 pieces, which matches the pieces Start turned on.
		if(currentTrack != 2 && currentTrack != 1)
		{
		    if (col.gameObject.name.Equals("Slide1"))
		    {
		        street[1].transform.position = new Vector3(0f, 0f, (dem*400));
		        Fence[1].transform.position = new Vector3(0f, 0f, (dem*400));
		        street[1].SetActive(true);
		        dem++;
		    }
		    if (col.gameObject.name.Equals("Slide2"))
		    {
		        if (dem != 5)
		        {
		            street[2].transform.position = new Vector3(0f, 0f, (dem*400));
		            Fence[2].gameObject.transform.position = new Vector3(0f, 0f, (dem*400));
		            street[2].SetActive(true);
		            dem++;
		        }
		        else if (dem == 5)
		        {
		            street[3].transform.position = new Vector3(0f, 0f, (dem*400));
		            street[3].SetActive(true);
		            street[2].transform.position = new Vector3(0f, 0f, ((dem+1)*400));
		            Fence[2].gameObject.transform.position = new Vector3(0f, 0f, (dem*400));
		            dem = dem + 2;
		        }
		    }
		    if (col.gameObject.name.Equals("Slide3"))
		    {
		        street[0].transform.position = new Vector3(0f, 0f, (dem*400));
		        Fence[0].gameObject.transform.position = new Vector3(0f, 0f, (dem*400));
		        dem++;
		    }
		}
	    

	}
}
