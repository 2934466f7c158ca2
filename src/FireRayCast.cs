/*
 * While Constants.Fire is true, it plays the water sound and casts a 50-unit ray forward each
 * frame. It counts frames where the ray hits "Water" and, after enough of them, flags the level
 * complete and hides the "Fire" object.
 */
using UnityEngine;

public class FireRayCast : MonoBehaviour {

	public GameObject WaterSoundObj;
	public AudioSource WaterSound;
	GameObject Fire;
	float CounterC;
	int count = 3000;
	float counter = 10;

	// Use this for initialization
	void Start () {
		counter = 10;


	}
	
	// Update is called once per frame
	void Update () {

		if (Constants.Fire == true)
		{
			WaterSoundObj.SetActive(true);
			if (!WaterSound.isPlaying) WaterSound.Play();
			RaycastHit hit;
			Vector3 fwd = transform.TransformDirection(Vector3.forward);
			Debug.DrawRay(transform.position, fwd * 20, Color.green);

			if (Physics.Raycast(transform.position, fwd, out hit, 50))

			{
				if (hit.collider.tag == "Water")
				{

					// Starting from 3000, this takes 300 hitting frames to reach 0, so the time
					// depends on frame rate.
					count -= 10;
					Debug.Log("Count" + count);

				}

				if (hit.collider.tag == "Water" && count < 10)
				{
					Constants.isLevelComplete = true;
					Fire = GameObject.Find("Fire");
					Fire.SetActive(false);
					Debug.Log ("Hit");
				}
			}
		}

		else if (Constants.Fire == false) {

			WaterSoundObj.SetActive (false);
		}
	}
}
