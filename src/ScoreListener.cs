/*
 * Holds the race's overall score as a float, written from outside.
 */
using UnityEngine;

public class ScoreListener : MonoBehaviour {

	public float overall;
}
