/*
 * Counts lives, starting at three; each consumeLife call takes one away.
 */
using UnityEngine;

public class HudCameraScript : MonoBehaviour {
	public int lives = 3;

	public void consumeLife () {
		lives--;
	}
}
