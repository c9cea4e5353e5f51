/*
 * Draws in OnGUI either the map button or a square map, 90 percent of screen height and centered,
 * with a label per StartMission under Missions and one for the player. StartMe must run first,
 * since it builds both rectangles and the marker size.
 */
using UnityEngine;

/// <summary>
/// Map button and, while shown, the whole world map with each mission start and the player.
/// </summary>
public class MapGui : MonoBehaviour
{
	public bool isActive = true;

	private bool showMap;
	private Rect buttonRect;
	private Rect mapRect;
	private float markerSize;
	private float sizeWorld = 3000.0f;

	private Transform myPlayer;
	private StartMission[] allLevelPositions;

	void Awake()
	{
		myPlayer = GameObject.Find("Player").transform;
		allLevelPositions = GameObject.Find("Missions").GetComponentsInChildren<StartMission>();
	}

	public void StartMe()
	{
		Rect r = GetComponent<GuiButtonRect>().myRect;
		// myRect is in touch coordinates, counted from the bottom; GUI counts y from the top,
		// hence the flip.
		buttonRect = new Rect(r.x, Screen.height - r.y - r.height, r.width, r.height);
		float size = Screen.height * 0.9f;
		mapRect = new Rect((Screen.width - size) / 2.0f, (Screen.height - size) / 2.0f, size, size);
		markerSize = r.width / 6.0f;
	}

	public void wholemapShow()
	{
		if (isActive)
			showMap = true;
	}

	public void wholemapHide()
	{
		showMap = false;
	}

	private Rect ProjectionMap(Vector3 pos)
	{
		float ratio = mapRect.width / sizeWorld;
		// World origin lands at the map's center and world +z points up; a 900 pixel map gives
		// ratio 0.3, so x = 1000 sits 300 pixels right of center.
		float x = mapRect.x + pos.x * ratio + mapRect.width / 2.0f;
		float y = mapRect.y + mapRect.height / 2.0f - pos.z * ratio;
		return new Rect(x - markerSize / 2.0f, y - markerSize / 2.0f, markerSize, markerSize);
	}

	void OnGUI()
	{
		if (!isActive || !Config.showGUI)
			return;
		GUI.skin = Config.guiskin;

		if (showMap)
		{
			GUI.Box(mapRect, "", "WholeMap");
			foreach (StartMission pos in allLevelPositions)
				GUI.Label(ProjectionMap(pos.transform.position), pos.ID.ToString(), "MapMission");
			GUI.Label(ProjectionMap(myPlayer.position), "You", "MapPlayer");
		}
		else
		{
			GUI.Box(buttonRect, "Map", "MapBT");
		}
	}
}
