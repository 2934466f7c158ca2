/*
 * Declares the two modes a game can run in: free or career.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public enum GameMode {FreeMode,CareerMode}
