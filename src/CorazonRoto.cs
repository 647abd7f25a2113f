/*
 * Animates a heart breaking once, on spawn. After 0.3 s the parent starts to fall with the cae
 * clip. After one more second, every child gets a dynamic body and a solid collider with the rompe
 * clip. After 0.3 s the children become triggers again, and a second later the whole object is
 * destroyed. Sounds play only when SaveFx is 0.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CorazonRoto : MonoBehaviour
{
    public AudioClip cae;
    public AudioClip rompe;

    void Start()
    {
        StartCoroutine(RetardoExplosion());
    }

    void Update()
    {
        
    }

    IEnumerator RetardoExplosion()
    {
        yield return new WaitForSeconds(0.3f);
        if (PlayerPrefs.GetInt("SaveFx") == 0)
        {
            GetComponent<AudioSource>().clip = cae;
            GetComponent<AudioSource>().Play();
        }
        // Clearing isKinematic hands the parent to physics so that gravity moves it.
        GetComponent<Rigidbody2D>().isKinematic = false;
        yield return new WaitForSeconds(1.0f);
        for (int i = 0; i < transform.childCount; i++)
        {
            transform.GetChild(i).GetComponent<Rigidbody2D>().isKinematic = false;
            // Solid colliders let the pieces strike each other and the ground briefly; they are
            // turned back into triggers below.
            transform.GetChild(i).GetComponent<BoxCollider2D>().isTrigger = false;
            if (PlayerPrefs.GetInt("SaveFx") == 0)
            {
                GetComponent<AudioSource>().clip = rompe;
                GetComponent<AudioSource>().Play();
            }            
        }
        yield return new WaitForSeconds(0.3f);
        for (int i = 0; i < transform.childCount; i++)
        {
            // Triggers stop blocking, so the pieces fall through whatever they touched before the
            // object is destroyed.
            transform.GetChild(i).GetComponent<BoxCollider2D>().isTrigger = true;
        }
        yield return new WaitForSeconds(1.0f);
        Destroy(gameObject);
    }
}
