/*
 * Slides the bomb sideways to the barrel's x at 5 units per second and then lets physics drop it.
 * It plays its sound if effects are on and destroys itself below y = -15.
 */
using UnityEngine;

public class Bomba : MonoBehaviour
{
	Transform barrilGo;
	bool caeOn = true;

	void Start ()
	{
		barrilGo = GameObject.Find ("barril").transform;
	}

	void Update ()
	{
		if (caeOn) {
			transform.position = Vector3.MoveTowards (transform.position, new Vector3 (barrilGo.position.x, transform.position.y, transform.position.z), 5 * Time.deltaTime);
			// Exact equality holds because MoveTowards lands exactly on the target once it is
			// within one step.
			if (transform.position.x == barrilGo.position.x) {
				caeOn = false;			
				GetComponent<Rigidbody2D> ().isKinematic = false;
				if (PlayerPrefs.GetInt ("SaveFx") == 0) {
					GetComponent<AudioSource> ().Play ();
				}

			}
		}

		if (transform.position.y < -15) {
			Destroy (gameObject);
		}

	}
}
