using UnityEngine;

/// <summary>
/// The level timer on "NGUICamera". GamePlay switches it off while the game is paused and on again
/// on resume.
/// </summary>
public class TimerScript : MonoBehaviour {
}
