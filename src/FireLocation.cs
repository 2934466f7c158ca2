/*
 * When a collider tagged "Truck" enters this object's trigger, the scene switches from driving to
 * fire fighting. It sets the shared Constants.FireLocationHit flag, starts the background sound,
 * and hides the cameras, traffic, truck and driving buttons. It then shows the player-relative
 * controls, fire button and message. Start and Update do nothing.
 */
using UnityEngine;

public class FireLocation : MonoBehaviour {

    public GameObject playerRelitiveControls;
    public GameObject insideView;
    public GameObject insideCamera;
    public GameObject outSideCamera;
    public GameObject fireButton;
    public GameObject hudCamera;
    public GameObject FireTruck;
    public GameObject Textmsg;
    public GameObject Camerabtn;
    public GameObject Gear;
    public GameObject Race;
    public GameObject Brake;
    public GameObject Steering;
    public GameObject cars;
    public GameObject ArrowAnimation;
    public AudioSource GameBgSound;

    void OnTriggerEnter(Collider other)
    {
        // Any collider with another tag is ignored, and the switch runs again on every entry by a
        // "Truck" collider.
        if(other.collider.tag=="Truck"){
            // Other scripts can read this static flag to learn the truck has arrived.
            Constants.FireLocationHit=true;
            GameBgSound.Play();
            ArrowAnimation.SetActive(false);
            insideView.SetActive(false);
            insideCamera.SetActive(false);
            outSideCamera.SetActive(false);
            cars.SetActive(false);
            playerRelitiveControls.SetActive(true);
            fireButton.SetActive(true);
            FireTruck.SetActive(false);
            Textmsg.SetActive(true);
            Debug.Log("TargetEnter");
            Camerabtn.SetActive(false);
            Gear.SetActive(false);
            Race.SetActive(false);
            Brake.SetActive(false);
            Gear.SetActive(false);
            Steering.SetActive(false);
      
       }
    }
    // Use this for initialization
    void Start () {
	
    }
	
    // Update is called once per frame
    void Update () {
	
    }
}
