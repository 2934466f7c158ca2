/*
 * Ends a chase once the police object comes within 5 units of the criminal car. It stops the car's
 * navigation and traffic scripts and switches to on-foot play by showing the criminal, policeman
 * and joystick. Three seconds later it swaps the objectives. Levels 2 and 3 are marked complete on
 * the same catch.
 */
using UnityEngine;
using System.Collections;

public class level2Controller : MonoBehaviour
{
	public GameObject Police;
	public GameObject criminalCar;
	public GameObject Criminal;
	public GameObject joyStick;
	public GameObject PoliceMan;
	public GameObject map;
	public GameObject PoliceMapPoint;
	public GameObject CriminalMapPoint;
	public GameObject Objective1;
	public GameObject Objective2;
	private bool move = true;
	void Start ()
	{
		// Levels 9 and 10 start with the police map marker shown.
		if(Constants.LevelNumber == 9 || Constants.LevelNumber == 10)
		{
			if(PoliceMapPoint != null)
			{
				PoliceMapPoint.SetActive(true);
			}
		}
	}
	void Update ()
	{
		float distance = Vector3.Distance (Police.transform.position, criminalCar.transform.position);
		if(distance < 5f)
		{
			criminalCar.GetComponent<NavMeshAgent>().enabled = false;
			criminalCar.GetComponent<TrafficMovement>().enabled = false;
			if(Criminal != null && joyStick != null && PoliceMan != null)
			{
				if(PoliceMapPoint != null)
				{
					PoliceMapPoint.SetActive(false);
				}
				if(CriminalMapPoint != null)
				{
					CriminalMapPoint.SetActive(false);
				}
				Criminal.SetActive(true);
				joyStick.SetActive(true);
				PoliceMan.SetActive(true);
				// The move flag limits the repositioning to one time, but level 2 never clears it.
				if(move)
				{
					if(Constants.LevelNumber != 2)
					{
						move = false;
						Criminal.transform.position = criminalCar.transform.position;
						// Offsets the policeman by 3 units on x and z from the police vehicle.
						PoliceMan.transform.position = Police.transform.position + new Vector3(3f,0f,3f);
						// Turning the map off and on again triggers its components' OnDisable and
						// OnEnable.
						map.SetActive(false);
						map.SetActive(true);
						// Needs objects named Motorbike2 and Outside in the scene.
						GameObject.Find("Motorbike2").transform.position = GameObject.Find("Outside").transform.position;
					}

				}

			}
			if(Objective1 != null && Objective2 != null)
			{
				StartCoroutine(WaitTime(3f));
			}

			if(Constants.LevelNumber == 2 || Constants.LevelNumber == 3)
			{
				Constants.isLevelComplete = true;
			}
		}
	}
	IEnumerator WaitTime(float waitTime)
	{
		yield return new WaitForSeconds(waitTime);
		Objective1.SetActive(true);
		Objective2.SetActive(false);
	}

}
