using UnityEngine;

public class MusicBackgroundController : MonoBehaviour
{
    public bool IsOn
    {
        set
        {
            if (value)
            {
                GetComponent<AudioSource>().Play();
            }
            else
            {
                GetComponent<AudioSource>().Stop();
            }
        }
    }
}
