/*
 * On start it applies the saved sound setting to the listener object. It then activates the level
 * matching Constants.LevelNumber and moves "Motorbike2" to the object named "StartPosition".
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;
using System.Collections.Generic;


public class GameAndLevelController : MonoBehaviour {

	public GameObject[] Levels;
    GameObject Car;
    private GameObject Starting;
    public GameObject listner;

    // Use this for initialization
    void Start () {
        // A missing key reads as 0, which turns the listener off; values other than 0 or 1 leave
        // it unchanged.
        if (PlayerPrefs.GetInt("SoundValue") == 0)
        {
            if (listner != null)
                listner.SetActive(false);

        }
        else if (PlayerPrefs.GetInt("SoundValue") == 1)
        {
            if (listner != null)
                listner.SetActive(true);
        }
        Car = GameObject.Find("Motorbike2");

        CreateLevel(Constants.LevelNumber);
	}
	

	 public void CreateLevel(int levelNumber)
    {

        // Level numbers are 1-based, so level 1 uses Levels[0].
        Levels[levelNumber - 1].SetActive(true);

        // This Find runs after activation because GameObject.Find returns only active objects.
        Starting = GameObject.Find("StartPosition");
        Car.transform.position = Starting.transform.position;

    }

	// Update is called once per frame
	void Update () {
	
	}

	IEnumerator WaitTime(float waitTime)
	{
		
		yield return new WaitForSeconds (waitTime);

	}

	IEnumerator WaitTime1(float waitTime)
	{
		yield return new WaitForSeconds (waitTime);
	}
}
