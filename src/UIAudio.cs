/*
 * Keeps one looping background track alive across scene loads in the early scenes, removes it once
 * a later scene loads, and plays each button click on its own new audio object.
 */
using UnityEngine;

public class UIAudio : MonoBehaviour
{
    [SerializeField]
    AudioClip btnClickSound;

    [SerializeField]
    AudioClip bgSound;

    void Awake()
    {
        // Scenes with build index above 3 drop the music, and the persistent object is located by
        // its name.
        if (Application.loadedLevel > 3) {
            if (GameObject.Find("bgSound"))
            {
                Destroy(GameObject.Find("bgSound"));
            }
        }
        else if (!GameObject.Find("bgSound") && bgSound) 
        {
            GameObject music = new GameObject("bgSound");
            // Surviving scene loads, together with the name check above, keeps a single copy when
            // an earlier scene loads again.
            DontDestroyOnLoad(music);
            music.AddComponent<AudioSource>().clip = bgSound;
            music.GetComponent<AudioSource>().Play();
            music.GetComponent<AudioSource>().loop = true;
        }
    }

    public void buttonClickSound()
    {
        AudioSource buttonAudioObject = new GameObject().AddComponent<AudioSource>();
        buttonAudioObject.gameObject.AddComponent<DestroyAfterSecond>();
        buttonAudioObject.PlayOneShot(btnClickSound);
        DontDestroyOnLoad(buttonAudioObject);

    }

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
