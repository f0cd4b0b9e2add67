/*
 * Runs the map picker in the menu by keeping a position in the maps array and showing that entry's
 * name and its best score, which is read from PlayerPrefs under scene_name + "highscore". It also
 * turns the shared menu's arrow and start-race textures on or off. Start must run first so that
 * Menu is found and the first entry is shown. NextMap unlocks the following map once the current
 * map's best score reaches to_unlock_next, and then moves to it.
 */
using UnityEngine;
using System;

public class MapSelector : MonoBehaviour {

	public Maps[] maps;
	public int index;
	public menu Menu;
	public TextMesh mapname, highscore;
	public GameObject tounlock;

	void Start () {
		Menu = FindObjectOfType(typeof(menu)) as menu;
		Menu.previousmap.enabled = false;
		index = 0;
		mapname.text = maps[index].map_name;
		highscore.text = Convert.ToString(PlayerPrefs.GetInt(maps[index].scene_name + "highscore"));

	}
	
	// Update is called once per frame
	void Update () {
		if(Menu.mapselectorbar.activeSelf)
		{
			// Entries 0 to 3 can be raced once they are available; a locked entry hides start and
			// names the score needed on the previous map.
			if(maps[index].available == true && index <= 3)
			{
				Menu.startracetexture.enabled = true;
				tounlock.SetActive(false);
			}
			else if(index <= 3)
			{
				Menu.startracetexture.enabled = false;
				tounlock.GetComponent<TextMesh>().text = "Beat " + System.Convert.ToString(maps[index - 1].to_unlock_next) + " to unlock!";
				tounlock.SetActive(true);
			}
			else
			{
				tounlock.GetComponent<TextMesh>().text = "Purchase Full Version!";
				tounlock.SetActive(true);
				Menu.startracetexture.enabled = true;
			}


		}
	
	}
	
	public void ToMap()
	{
			Menu.camera_.animation.Play("tomap");
	}

	public void FromMap()
	{
			Menu.camera_.animation.Play("frommap");
		
	}

	public void NextMap()
	{
		Menu.previousmap.enabled = true;

		if(index == maps.Length - 1)
		{
			Menu.nextmap.enabled = false;
		}
		else
		{
			// The map being left is the one checked, so with to_unlock_next 500 and a stored best
			// of 520 the next entry becomes available just before index moves onto it.
			if(PlayerPrefs.GetInt(maps[index].scene_name + "highscore") >= maps[index].to_unlock_next)
			{
				if(index <= maps.Length - 1)
				{
					maps[index + 1].available = true;
				}
				
			}
			
			index++;
			mapname.text = maps[index].map_name;
			highscore.text = Convert.ToString(PlayerPrefs.GetInt(maps[index].scene_name + "highscore"));
			

		}

		// Checked again after moving so that the next arrow hides as soon as the last entry is
		// reached, for example going from index 2 to 3 of four maps.
		if(index == maps.Length - 1)
		{
			Menu.nextmap.enabled = false;
		}




	
	}

	public void PreviousMap()
	{
		Menu.nextmap.enabled = true;

		
		if(index == 0)
		{
			Menu.previousmap.enabled = false;
		}
		else
		{
			
			index--;
			mapname.text = maps[index].map_name;
			highscore.text = Convert.ToString(PlayerPrefs.GetInt(maps[index].scene_name + "highscore"));
			
		}


		// Checked again after moving back, so the previous arrow hides on arriving at entry 0.
		if(index == 0)
		{
			Menu.previousmap.enabled = false;
		}


	}


	public void StartRace()
	{
		if(index <= 3)
		{
			// The chosen scene name is stored under "level" and saved before the loadscreen scene
			// is loaded.
			PlayerPrefs.SetString("level", maps[index].scene_name);
			PlayerPrefs.Save();
			Application.LoadLevel("loadscreen");
		}
		else
		{
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.AllaRo.ToyCarDrifting");
		}

	}



		[System.Serializable]
		public class Maps
		{
			public string map_name;
			public string scene_name;
			public bool available;
			public int to_unlock_next;
			public int highscore;
			public Texture2D picture_of_map;

		}


	}
