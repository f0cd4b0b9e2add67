/*
 * Holds the map menu's three buttons and two objects, assigned by whoever builds the scene.
 */
using UnityEngine;

public class menu : MonoBehaviour {

	public GUITexture previousmap, nextmap, startracetexture;
	public GameObject mapselectorbar, camera_;
}
