using UnityEngine;

public class WheelsRpm : MonoBehaviour {
	public float rpm = 60f;

	// One turn is 360 degrees, so rpm turns a minute are rpm * 6 degrees a second.
	void Update () {
		transform.Rotate(rpm * 6f * Time.deltaTime, 0f, 0f);
	}
}
