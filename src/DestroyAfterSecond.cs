using UnityEngine;

public class DestroyAfterSecond : MonoBehaviour
{
    float destroyAfter = 1;
    // Start is called before the first frame update
    void Start()
    {
        // Removes the whole object one second after it starts, cutting off any longer clip.
        Destroy(gameObject, destroyAfter);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
