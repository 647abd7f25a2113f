using UnityEngine;

/// <summary>
/// Flies toward the "Target" object at 20 units per second and is destroyed on arrival, playing the
/// target's sound when effects are on.
/// </summary>
public class EstrellaPuntos : MonoBehaviour
{
    private Transform target;

    // Start is called before the first frame update
    void Start()
    {
        target = GameObject.Find("Target").transform;
    }

    // Update is called once per frame
    void Update()
    {
        transform.position = Vector3.MoveTowards(transform.position, target.position, 20 * Time.deltaTime);
        // MoveTowards lands exactly on the target, so this equality is reached.
        if(transform.position == target.position)
        {
            if (PlayerPrefs.GetInt("SaveFx") == 0)
            {
                target.GetComponent<AudioSource>().Play();
            }               
            Destroy(gameObject);
        }
    }
}
