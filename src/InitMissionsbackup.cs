/*
 * Builds the fixed mission table in Config.AllMissions. It empties or creates the list, adds
 * nineteen hand-set OneMission entries (Ids 1, 2 and 4 to 20), and pads the list to 24 with
 * placeholder entries. It then gives each entry a sprite and a star-unlock count based on its
 * position in the list. Since the list is emptied first, calling setAllMissions again rebuilds the
 * table instead of appending a second copy. ManageMission.Awake sizes its star table from
 * Config.AllMissions.Count, so this method has to run before it; a null list would throw there and
 * an empty one would leave that table empty.
 */
using UnityEngine;
using System.Collections.Generic;

public static class InitMissionsbackup {

	public static void setAllMissions(){
	
		
	// An existing list is cleared in place rather than replaced, so any code already holding a
	// reference to Config.AllMissions sees the rebuilt contents instead of a stale list.
	if(Config.AllMissions != null) {
			if(Config.AllMissions.Count > 0)
				Config.AllMissions.Clear();

	} else {
		Config.AllMissions = new List<OneMission>();
	}

		//1--------------
		OneMission theMission = new OneMission();
		// Every entry follows the same pattern: Id, Type (mission kind as named in the trailing
		// comments), the HasSB second-button flag, star thresholds with their message, unit and
		// comparison signs, the title lines line1 and line2, and three intro lines. Type values
		// are only stored here; nothing in this method checks them.
		theMission.Id = 1;
		theMission.Type = 33; //checkpoint
		theMission.HasSB = false;
		theMission.TypeSB = 0;
		// For missions scored by stars collected, star3 holds the higher count (2) and star2 the
		// lower one (1), both compared with "=". For the distance and time missions further down,
		// star3 is the smaller number, for example 20 m against 30 m for mission 2.
		theMission.star3 = 2f;//nb star max
		theMission.star2 =1f;
		theMission.starmsg = "Stars collected";
		theMission.starunite = "";
		theMission.starsigne2 = "=";
		theMission.starsigne3 = "=";
		theMission.line1 = "Tutorial";
		theMission.line2 = "Learn to fly you copter";
        theMission.introCam1 = "Take off, move to the checkpoints";
        theMission.introCam2 = "and Land on the pad";
        theMission.introCam3 = "Try to get stars !";
		// Add order matters beyond the Id: the image lookup and starsToUnlock at the end of this
		// method both use the list position, not the Id.
		Config.AllMissions.Add(theMission);

		//2--------------------
		theMission = new OneMission();
		theMission.Id = 2;
		// Missions of this type also set opt1 and opt2 as a pair of distances. The limo and car
		// follows use 75 and 100, while the copter chases use the tighter 20 and 35.
		theMission.Type = 8; //keep up with other copter
		theMission.HasSB = false;
		theMission.TypeSB = 0;
		theMission.star3 = 20f;//nb star max
		theMission.star2 =30f;
		theMission.starmsg = "Max Distance";
		theMission.starunite = "m";
		theMission.line1 = "Follow The RC limo";
		theMission.line2 = "";
        theMission.introCam1 = "Try to follow the RC limo !";
        theMission.introCam2 = "Don't get outrun";
        theMission.introCam3 = "Go !";
		theMission.opt1 = 75f; //distance of lost
		theMission.opt2 = 100f; //distance of lost
		Config.AllMissions.Add(theMission);
		
		//4--------------
		theMission = new OneMission();
		theMission.Id = 4;
		theMission.Type = 8; //keep up with other copter
		theMission.HasSB = false;
		theMission.TypeSB = 0;
		theMission.star3 = 25f;//nb star max
		theMission.star2 =40f;
		theMission.starmsg = "Max Distance";
		theMission.starunite = "m";
		theMission.line1 = "RC Copter Chase";
		theMission.line2 = "Follow the RC Copter";
        theMission.introCam1 = "Keep up with the other RC helicopter";
        theMission.introCam2 = "Don't get outrun";
        theMission.introCam3 = "Go !";
		theMission.opt1 = 20f; //distance of lost
		theMission.opt2 = 35f; //distance of lost
		Config.AllMissions.Add(theMission);
		
		//5--------------
		theMission = new OneMission();
		theMission.Id = 5;
		theMission.Type = 39; //transport objet - carry task(box)
		// HasSB is copied to the SecondButton's active state by ManageMission.SetupMission when
		// this mission starts, so true here shows that button during the mission.
		theMission.HasSB = true;
		theMission.TypeSB = 0;
		theMission.star3 = 99f;//nb star max
		theMission.star2 =1f;
		theMission.starmsg = "Stars collected";
		theMission.starunite = "";
		theMission.starsigne2 = "=";
		theMission.starsigne3 = "=";
		theMission.line1 = "Office Supplies";
		theMission.line2 = "Help transport the office supplies";
        theMission.introCam1 = "Grab all the office supplies";
        theMission.introCam2 = "And drop them on the shelf";
        theMission.introCam3 = "In the correct side up";
		Config.AllMissions.Add(theMission);

		//6------------------
		theMission = new OneMission();
		theMission.Id = 6;
		// Time-type entries assign only star2, the message and the unit; star3 and the comparison
		// signs are not assigned for them in this method.
		theMission.Type = 5; //time
		theMission.HasSB = false;
		theMission.TypeSB = 0;
		theMission.star2 =45f;
		theMission.starmsg = "Time";
		theMission.starunite = "sec";
		theMission.opt1 = 0f; //bool lap = some ring are in the wrong order

		theMission.line1 = "Checkpoint Course";
		theMission.line2 = "Finish the course";
        theMission.introCam1 = "Go through the checkpoints";
        theMission.introCam2 = "as fast as possible";
        theMission.introCam3 = "Don't touch the outer rings !";
		Config.AllMissions.Add(theMission);
		

		//7------------------
		theMission = new OneMission();
		theMission.Id = 7;
		theMission.Type = 35; //fire extinguisher
		theMission.HasSB = true;
		theMission.TypeSB = 0;
		theMission.star3 = 2f;//nb star max
		theMission.star2 =1f;
		theMission.starmsg = "Stars collected";
		theMission.starunite = "";
		theMission.starsigne2 = "=";
		theMission.starsigne3 = "=";
		theMission.line1 = "Fire in the office";
		theMission.line2 = "Extinguish the fire";
        theMission.introCam1 = "Get some water from the water cooler";
        theMission.introCam2 = "And extinguish the fire";
        theMission.introCam3 = "Good luck !";
		Config.AllMissions.Add(theMission);
		
		
		//8------------------
		theMission = new OneMission();
		theMission.Id = 8;
		// Police-chase entries (Ids 8 and 17) set opt2 to 3, while the radar-type entries (Id 13,
		// 20 and the placeholders) set it to 2; all of them set opt1 0 and opt3 1.
		theMission.Type = 40; //police chase
		theMission.HasSB = true;
		theMission.TypeSB = 0;
		theMission.star3 = 45f;//nb star max
		theMission.star2 =60f;
		theMission.starsigne3 = "<=";
		theMission.starsigne2 = "<=";
		theMission.starmsg = "Time";
		theMission.starunite = "sec";
		theMission.opt1 = 0f;
		theMission.opt2 = 3f;
		theMission.opt3 = 1f; //=non static target, true to win a star
		theMission.line1 = "RC Tank";
		theMission.line2 = "Stop the RC Tank";
        theMission.introCam1 = "The RC Tank is out of control";
        theMission.introCam2 = "Use rockets to stop it";
        theMission.introCam3 = "Good Luck !";
		Config.AllMissions.Add(theMission);
		
		
		//9------------------
		theMission = new OneMission();
		theMission.Id = 9;
		theMission.Type = 8; //keep up with other copter
		theMission.HasSB = false;
		theMission.TypeSB = 0;
		theMission.star3 = 30f;//nb star max
		theMission.star2 =45f;
		theMission.starmsg = "Max Distance";
		theMission.starunite = "m";
		theMission.line1 = "Follow The RC Car";
		theMission.line2 = "";
        theMission.introCam1 = "Try to follow the RC limo !";
        theMission.introCam2 = "Don't get outrun";
        theMission.introCam3 = "Go !";
		theMission.opt1 = 75f; //distance of lost
		theMission.opt2 = 100f; //distance of lost
		Config.AllMissions.Add(theMission);
		
		
		//10--------------
		theMission = new OneMission();
		theMission.Id = 10;
		theMission.Type = 8; //keep up with other copter
		theMission.HasSB = false;
		theMission.TypeSB = 0;
		theMission.star3 = 30f;//nb star max
		theMission.star2 =50f;
		theMission.starmsg = "Max Distance";
		theMission.starunite = "m";
		theMission.line1 = "RC Copter Chase 2";
		theMission.line2 = "Follow the RC Copter";
        theMission.introCam1 = "Keep up with the other RC helicopter";
        theMission.introCam2 = "Don't get outrun";
        theMission.introCam3 = "Go !";
		theMission.opt1 = 20f; //distance of lost
		theMission.opt2 = 35f; //distance of lost
		Config.AllMissions.Add(theMission);
		
		
		//11------------------
		theMission = new OneMission();
		theMission.Id = 11;
		theMission.Type = 39; //transport objet - carry task(box)
		theMission.HasSB = true;
		theMission.TypeSB = 0;
		theMission.star2 =1f;
		theMission.star3 = 2f;//nb star max
		theMission.starmsg = "Stars collected";
		theMission.starunite = "";
		theMission.starsigne2 = "=";
		theMission.starsigne3 = "=";
		theMission.line1 = "Trash Cleanup";
		theMission.line2 = "Help clean up the office";
        theMission.introCam1 = "Grab all the cola cans";
        theMission.introCam2 = "And drop them";
        theMission.introCam3 = "in the trash can";
		Config.AllMissions.Add(theMission);
		
		//12------------------
		theMission = new OneMission();
		theMission.Id = 12;
		theMission.Type = 5; //time
		theMission.HasSB = false;
		theMission.TypeSB = 0;
		theMission.star2 =60f;
		theMission.starmsg = "Time";
		theMission.starunite = "sec";
		theMission.opt1 = 0f; //bool lap = some ring are in the wrong order
		theMission.line1 = "Checkpoint Course 2";
		theMission.line2 = "Finish the course";
        theMission.introCam1 = "Go through the checkpoints";
        theMission.introCam2 = "as fast as possible";
        theMission.introCam3 = "Don't touch the rings !";
		Config.AllMissions.Add(theMission);

		//13------------------
		theMission = new OneMission();
		theMission.Id = 13;
		theMission.Type = 41; //pauser chase
		theMission.HasSB = false;
		theMission.TypeSB = 0;
		theMission.star3 = 120f;//nb star max
		theMission.star2 =140f;
		theMission.starsigne3 = "<=";
		theMission.starsigne2 = "<=";
		theMission.starmsg = "Time";
		theMission.starunite = "sec";
		theMission.opt1 = 0f;
		theMission.opt2 = 2f;
		theMission.opt3 = 1f; //=static target, true to win a star
		theMission.line1 = "Radar Find";
		theMission.line2 = "Radar Find";
        theMission.introCam1 = "Find the robber using a radar";
        theMission.introCam2 = "As fast as possible";
        theMission.introCam3 = "Good Luck!";
		Config.AllMissions.Add(theMission);
		
		//14------------------
		theMission = new OneMission();
		theMission.Id = 14;
		theMission.Type = 35; //fire extinguisher
		theMission.HasSB = true;
		theMission.TypeSB = 0;
		theMission.star3 = 2f;//nb star max
		theMission.star2 =1f;
		theMission.starmsg = "Stars collected";
		theMission.starunite = "";
		theMission.starsigne2 = "=";
		theMission.starsigne3 = "=";
		theMission.line1 = "Car Accident";
		theMission.line2 = "Extinguish the fire";
        theMission.introCam1 = "There is a car accident";
        theMission.introCam2 = "Get some water";
        theMission.introCam3 = "And extinguish the fire";
		Config.AllMissions.Add(theMission);
		
		//15------------------
		theMission = new OneMission();
		theMission.Id = 15;
		theMission.Type = 34; //winch
		theMission.HasSB = true;
		theMission.TypeSB = 0;
		theMission.star3 = 2f;//nb star max
		theMission.star2 =1f;
		theMission.starmsg = "Stars collected";
		theMission.starunite = "";
		theMission.starsigne2 = "=";
		theMission.starsigne3 = "=";
		theMission.line1 = "Rescue Mission 2";
		theMission.line2 = "Winching up into a helicopter";
        theMission.introCam1 = "A man needs help";
        theMission.introCam2 = "Use your copter to save her";
        theMission.introCam3 = "Try to get stars !";
		// Missions 15, 16 and 18 share every scoring value; 15 and 16 differ in data only by opt1,
		// 0 here and 1 for mission 16.
		theMission.opt1 = 0f;
		Config.AllMissions.Add(theMission);

		//16------------------
		theMission = new OneMission();
		theMission.Id = 16;
		theMission.Type = 34; //winch
		theMission.HasSB = true;
		theMission.TypeSB = 0;
		theMission.star3 = 2f;//nb star max
		theMission.star2 =1f;
		theMission.starmsg = "Stars collected";
		theMission.starunite = "";
		theMission.starsigne2 = "=";
		theMission.starsigne3 = "=";
		theMission.line1 = "Rescue Mission";
		theMission.line2 = "Winching up into a helicopter";
        theMission.introCam1 = "A women needs help";
        theMission.introCam2 = "Use your copter to save her";
        theMission.introCam3 = "Try to get stars !";
		theMission.opt1 = 1f;
		Config.AllMissions.Add(theMission);

		//17---------------------
		theMission = new OneMission();
		theMission.Id = 17;
		theMission.Type = 40; //police chase
		theMission.HasSB = true;
		theMission.TypeSB = 0;
		theMission.star3 = 50f;//nb star max
		theMission.star2 =75f;
		theMission.starsigne3 = "<=";
		theMission.starsigne2 = "<=";
		theMission.starmsg = "Time";
		theMission.starunite = "sec";
		theMission.opt1 = 0f;
		theMission.opt2 = 3f;
		theMission.opt3 = 1f; //=non static target, true to win a star
		theMission.line1 = "Hijacked Tank 2";
		theMission.line2 = "Stop the Robber";
        theMission.introCam1 = "Don't let the tank escape";
        theMission.introCam2 = "Use rockets to stop it";
        theMission.introCam3 = "Good Luck !";
		Config.AllMissions.Add(theMission);

		//18------------------
		theMission = new OneMission();
		theMission.Id = 18;
		theMission.Type = 34; //winch
		theMission.HasSB = true;
		theMission.TypeSB = 0;
		theMission.star3 = 2f;//nb star max
		theMission.star2 =1f;
		theMission.starmsg = "Stars collected";
		theMission.starunite = "";
		theMission.starsigne2 = "=";
		theMission.starsigne3 = "=";
		theMission.line1 = "Rescue Tempest";
		theMission.line2 = "Winching up into a helicopter";
        theMission.introCam1 = "A man needs help";
        theMission.introCam2 = "Use your copter to save her";
        theMission.introCam3 = "Be careful, the weather is bad";
		theMission.opt1 = 0f;
		Config.AllMissions.Add(theMission);

		//19------------------
		theMission = new OneMission();
		theMission.Id = 19;
		theMission.Type = 5; //time
		theMission.HasSB = false;
		theMission.TypeSB = 0;
		theMission.star2 =30f;
		theMission.starmsg = "Time";
		theMission.starunite = "sec";
		theMission.opt1 = 0f; //bool lap = some ring are in the wrong order
		theMission.line1 = "Checkpoint Course 3";
		theMission.line2 = "Finish the course";
        theMission.introCam1 = "Go through the checkpoints";
        theMission.introCam2 = "as fast as possible";
        theMission.introCam3 = "Don't touch the rings !";
		Config.AllMissions.Add(theMission);

		//20------------------
		theMission = new OneMission();
		theMission.Id = 20;
		theMission.Type = 41; //pauser chase
		theMission.HasSB = false;
		theMission.TypeSB = 0;
		theMission.star3 = 50f;//nb star max
		theMission.star2 =75f;
		theMission.starsigne3 = "<=";
		theMission.starsigne2 = "<=";
		theMission.starmsg = "Time";
		theMission.starunite = "sec";
		theMission.opt1 = 0f;
		theMission.opt2 = 2f;
		theMission.opt3 = 1f; //=static target, true to win a star
		theMission.line1 = "Police chase 2";
		theMission.line2 = "Chase the robber";
        theMission.introCam1 = "Don't let the gangster escape";
        theMission.introCam2 = "Help the police car catch the robber";
        theMission.introCam3 = "Keep a short distance";
		Config.AllMissions.Add(theMission);

		// The filler Ids continue from the last real mission's Id, 20, and give 21 to 25.
		int lastMission = Config.AllMissions[Config.AllMissions.Count - 1].Id;
		// The loop tops the list up to exactly 24 entries. With the 19 real missions above, that
		// is 24 − 19 = 5 placeholders. Adding real missions lowers the placeholder count, and with
		// 24 or more entries the loop adds none.
		while (Config.AllMissions.Count < 24)
		{
			lastMission += 1;
			theMission = new OneMission();
			theMission.Id = lastMission;
			theMission.Type = 41; //pauser chase
			theMission.HasSB = false;
			theMission.TypeSB = 0;
			theMission.star3 = 50f;//nb star max
			theMission.star2 =75f;
			theMission.starsigne3 = "<=";
			theMission.starsigne2 = "<=";
			theMission.starmsg = "Time";
			theMission.starunite = "sec";
			theMission.opt1 = 0f;
			theMission.opt2 = 2f;
			theMission.opt3 = 1f; //=static target, true to win a star
			// Placeholders copy the radar-type scoring values and carry the title "Error Temp
			// Mission" with empty subtitle and intro lines.
			theMission.line1 = "Error Temp Mission";
			theMission.line2 = "";
			theMission.introCam1 = "";
			theMission.introCam2 = "";
			theMission.introCam3 = "";
			Config.AllMissions.Add(theMission);

		}

		
		// Images are chosen by list index plus one, not by Id. Because Id 3 is absent, mission Id
		// 4 at index 2 loads mission/missionImage-3. Mission 20 at index 18 loads image 19, and
		// placeholders 21 to 25 at indices 19 to 23 load images 20 to 24.
		for (int i=0; i<Config.AllMissions.Count; i++){		
			
			Sprite m = Resources.Load<Sprite>("mission/missionImage-" + (i + 1));
			
			// Resources.Load returns null when no asset exists at the path, so the imageNotFound
			// sprite is used instead. If that asset is also missing, missionImage ends up null.
			if( m != null){
				Config.AllMissions[i].missionImage = m; 
			} else { 
				Config.AllMissions[i].missionImage = Resources.Load<Sprite>("mission/imageNotFound");	
			}
			
			// The log names the numbered path that was tried, even when the fallback sprite was
			// the one assigned.
			Debug.Log("LOADING IMAGE: " + "mission/missionImage-" + (i + 1));
		
		
		}
		
		

		
		// starsToUnlock grows by one per list position: the first entry needs 1, mission Id 4 at
		// index 2 needs 3, and the last placeholder needs 24. Reordering the Add calls changes
		// these requirements.
		int starsNeeded = 0;
		foreach(OneMission m in Config.AllMissions)
		{
			starsNeeded += 1;
			m.starsToUnlock = starsNeeded;
				
		}
	}
	
	
}
