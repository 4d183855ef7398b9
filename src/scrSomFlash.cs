using UnityEngine;

public class scrSomFlash : MonoBehaviour
{
    private AudioSource somFlash;

    // Start is called before the first frame update
    void Start()
    {
        somFlash = GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {
        // The object lives only while its sound plays, so the source must start playing by the
        // first frame.
        if (somFlash.isPlaying == false)
        {
            Destroy(this.gameObject);
        }
    }
}
