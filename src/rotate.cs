using UnityEngine;

/// <summary>
/// Spins the circle one degree per second around its vertical axis.
/// </summary>
public class rotate : MonoBehaviour
{
	public GameObject circle;
	void Start ()
	{
	
	}

	void Update ()
	{
		circle.transform.Rotate (0f, Time.deltaTime, 0f);
	}
}
