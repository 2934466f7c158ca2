/*
 * Each frame it polls four shared parking flags. Once all four are true, it turns off the
 * cube1RayCast script on "Cube1" and runs a timed fueling sequence. The sequence shows the
 * progress bar and animations and hides the race and brake buttons for the wait. Afterwards it
 * restores them, hides the fuel pad, turns the ray script back on and may complete level 5.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class FuelPadScript : MonoBehaviour {

	public GameObject progressBar;
	public GameObject fuelPad;
	public GameObject destination;
    public GameObject Z_Animation;
    public GameObject race;
    public GameObject brake;
    public GameObject FuelObj;

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {


		if (Constants.cube1Parked == true && Constants.cube2Parked == true && Constants.cube3Parked == true && Constants.cube4Parked == true)
        {
            GameObject.Find("Cube1").
           GetComponent<cube1RayCast>().enabled = false;
            // Clearing this flag makes the four-way check fail on later frames, so the coroutine
            // starts once rather than every frame.
            Constants.cube1Parked = false;

            Debug.Log("destinationHit");
            StartCoroutine(WaitTime(4));
        }
		    
	}

    IEnumerator WaitTime(float waitTime)
    {
        // On level 5 each completed fueling adds one to the shared pad count.
        if (Constants.LevelNumber == 5)
        {
            Constants.FuelPad++;
        }

        if (Z_Animation != null)
        {
            Z_Animation.SetActive(true);
        }

        progressBar.SetActive(true);


        if (destination != null)
        {
            destination.SetActive(true);

        }

        race.SetActive(false);
        brake.SetActive(false);

        // The race and brake buttons stay hidden for the whole wait, 4 seconds as Update calls it.
        yield return new WaitForSeconds(waitTime);
        race.SetActive(true);
        brake.SetActive(true);
        fuelPad.SetActive(false);
        if (Z_Animation != null)
        {
            Z_Animation.SetActive(false);
        }
     
        GameObject.Find("Cube1").
           GetComponent<cube1RayCast>().enabled = true;

        // The first level 5 fueling leaves FuelPad at 1, and the second makes it 2, completing the
        // level.
        if (Constants.LevelNumber == 5 && Constants.FuelPad == 2)
            Constants.isLevelComplete = true;


        if (FuelObj != null)
        {
            FuelObj.SetActive(true);
        }
    }

  
}
