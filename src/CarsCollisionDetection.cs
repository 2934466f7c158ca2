    /*
     * On hitting an object tagged MiniBus, the car disables its Way_Points component, destroys
     * each WheelsRpm in its children, vibrates the device and calls consumeLife on the HUD
     * camera's script.
     */
    using UnityEngine;

public class CarsCollisionDetection : MonoBehaviour {
    private Component[]WheelScript;

    GameObject hudCamera;
    HudCameraScript hudScript;

    // Use this for initialization
    void Start () {
	
	}



    void OnCollisionEnter(Collision collision)
    { 
        if (collision.gameObject.tag == "MiniBus")
        {
            // An active object named Hud Camera with a HudCameraScript must exist when the hit
            // happens.
            hudCamera = GameObject.Find("Hud Camera");
            hudScript = hudCamera.GetComponent<HudCameraScript>();

            GetComponent<Way_Points>().enabled = false;
            //loops through all Wheel objects that have wheelsRpm scrip and destroys them 
            WheelScript = this.gameObject.GetComponentsInChildren<WheelsRpm>();
            foreach (Component Scrips in WheelScript)
            {
                Destroy(Scrips);
                Debug.Log("SawatHit");
            }
            

            Handheld.Vibrate();

            hudScript.consumeLife();

        }



    }
   



}
