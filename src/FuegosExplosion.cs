using UnityEngine;

/// <summary>
/// Plays its sound once when spawned, only if SaveFx is 0.
/// </summary>
public class FuegosExplosion : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        if (PlayerPrefs.GetInt("SaveFx") == 0)
        {
            GetComponent<AudioSource>().Play();
        }
    }
}
