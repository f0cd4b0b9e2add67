/*
 * Holds one car object, set from outside; it has no behaviour of its own.
 */
using UnityEngine;

public class CarSpawner : MonoBehaviour {

	public GameObject car;
}
