/*
 * Declares an empty component with no fields or methods.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Game : MonoBehaviour {
}
