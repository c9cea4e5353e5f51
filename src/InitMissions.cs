using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Builds the fixed catalogue of 24 missions in Config.AllMissions. Calling it again rebuilds the
/// same list instead of adding duplicates.
/// </summary>
public static class InitMissions
{
    public static void setAllMissions()
    {
        // The existing list is emptied and reused rather than replaced, so any code holding a
        // reference to it sees the rebuilt contents.
        if (Config.AllMissions != null)
        {
            if (Config.AllMissions.Count > 0)
            {
                Config.AllMissions.Clear();
            }
        }
        else
        {
            Config.AllMissions = new List<OneMission>();
        }

        // A new OneMission is created for each mission. The list stores each one added, so reusing
        // a single object would make every entry the same mission.
        OneMission m = new OneMission();

        // ------ Mission 1  ---- Intro

        m.Id = 1;
        // In stars missions, both the 2-star and the 3-star goals use "=", so the goal is an exact
        // count. Here 1 star collected gives 2 stars and 2 give 3.
        m.Type = 33; // STARS
        m.HasSB = false; // if has SB courtesy
        m.TypeSB = 0; // SB type used if HasSb = true. 0:courtesy, 1:standard
        m.star3 = 2; // 3 star condition value
        m.star2 = 1; // 2 star condition value
        m.starmsg = "Stars collected"; // 3 star message gameobject
        m.starunite = string.Empty; // 3 star message gameobject unit
        m.starsigne2 = "=";
        m.starsigne3 = "=";
        m.line1 = "Tutorial"; // 3 star message gameobject bold text (can be empty)
        m.line2 = "Learn to fly you copter"; // 3 star message gameobject text (can be empty)
        m.introCam1 = "Take off, move to the checkpoints"; // intro camera messages - first line
        m.introCam2 = "and Land on the pad"; // intro camera messages - second line
        m.introCam3 = "Try to get stars !"; // intro camera messages - third line

        Config.AllMissions.Add(m);

        // ------ Mission 2  ---- Follow
        m = new OneMission();

        m.Id = 2;
        m.Type = 8; // Follow
        m.HasSB = false; // if has SB courtesy
        m.TypeSB = 0; // SB type used if HasSb = true. 0:courtesy, 1:standard
        // In follow missions, the 3-star value is smaller than the 2-star value. For example,
        // keeping within 30 m earns 3 stars and within 40 m earns 2. No comparison sign is set for
        // these missions.
        m.star3 = 30; // 3 star condition value
        m.star2 = 40; // 2 star condition value
        m.starmsg = "Max Distance"; // 3 star message gameobject
        m.starunite = "m";
        m.line1 = "Follow The RC Car"; // 3 star message gameobject bold text (can be empty)
        m.line2 = string.Empty; // 3 star message gameobject text (can be empty)
        m.introCam1 = "Try to follow the RC Car !"; // intro camera messages - first line
        m.introCam2 = "Don't get outrun"; // intro camera messages - second line
        m.introCam3 = "Go !"; // intro camera messages - third line

        // opt1 and opt2 are passed on to the mission type as they stand. The car follow missions
        // use 75 and 100, and the copter chases use 20 and 35.
        m.opt1 = 75;
        m.opt2 = 100;

        Config.AllMissions.Add(m);

        // ------ Mission 3  ---- Gravity Gun
        m = new OneMission();

        m.Id = 3;
        m.Type = 39; // Gravity Gun Stars count
        m.HasSB = true; // if has SB courtesy
        m.TypeSB = 0; // SB type used if HasSb = true. 0:courtesy, 1:standard
        // The 3-star goal here is 99 stars, while 2 stars need only 1.
        m.star3 = 99; // 3 star condition value
        m.star2 = 1; // 2 star condition value
        m.starmsg = "Stars collected"; // 3 star message gameobject
        m.starunite = string.Empty; // 3 star message gameobject unit
        m.starsigne2 = "=";
        m.starsigne3 = "=";

        m.line1 = "Office Supplies"; // 3 star message gameobject bold text (can be empty)
        m.line2 = "Help transport the office supplies"; // 3 star message gameobject text (can be empty)
        m.introCam1 = "Grab all the office supplies"; // intro camera messages - first line
        m.introCam2 = "And drop them on the shelf"; // intro camera messages - second line
        m.introCam3 = "In the correct side up"; // intro camera messages - third line

        Config.AllMissions.Add(m);

        // ------ Mission 4  ---- RC Helicopter Chase 1

        m = new OneMission();

        m.Id = 4;
        m.Type = 8; // Follow
        m.HasSB = false; // if has SB courtesy
        m.TypeSB = 0; // SB type used if HasSb = true. 0:courtesy, 1:standard
        m.star3 = 25; // 3 star condition value
        m.star2 = 40; // 2 star condition value						
        m.starmsg = "Max Distance"; // 3 star message gameobject
        m.starunite = "m";
        m.line1 = "RC Copter Chase"; // 3 star message gameobject bold text (can be empty)
        m.line2 = "Follow the RC Copter"; // 3 star message gameobject text (can be empty)
        m.introCam1 = "Keep up with the other RC helicopter"; // intro camera messages - first line
        m.introCam2 = "Don't get outrun"; // intro camera messages - second line
        m.introCam3 = "Go !"; // intro camera messages - third line
        m.opt1 = 20;
        m.opt2 = 35;

        Config.AllMissions.Add(m);

        // ------ Mission 5  ---- Checkpoints 1

        m = new OneMission();

        m.Id = 5;
        m.Type = 5; // Checkpoints
        m.HasSB = false; // if has SB courtesy
        m.TypeSB = 0; // SB type used if HasSb = true. 0:courtesy, 1:standard

        // Checkpoint missions set only a 2-star time, here 45 sec. star3 is left at its default.
        m.star2 = 45; // 2 star condition value
        m.starmsg = "Time"; // 3 star message gameobject
        m.starunite = "sec";
        m.opt1 = 0;
        m.line1 = "Checkpoint Course"; // 3 star message gameobject bold text (can be empty)
        m.line2 = "Finish the course"; // 3 star message gameobject text (can be empty)
        m.introCam1 = "Go through the checkpoints"; // intro camera messages - first line
        m.introCam2 = "as fast as possible"; // intro camera messages - second line
        m.introCam3 = "Don't touch the outer rings !"; // intro camera messages - third line

        Config.AllMissions.Add(m);

        // ------ Mission 6  ---- FLAM Fire
        m = new OneMission();

        m.Id = 6;
        m.Type = 35; // FLAM
        m.HasSB = true; // if has SB courtesy
        m.TypeSB = 0; // SB type used if HasSb = true. 0:courtesy, 1:standard
        m.star3 = 2; // 3 star condition value
        m.star2 = 1; // 2 star condition value
        m.starmsg = "Stars collected"; // 3 star message gameobject
        m.starunite = string.Empty; // 3 star message gameobject unit
        m.starsigne2 = "=";
        m.starsigne3 = "=";

        m.line1 = "Fire in the office"; // 3 star message gameobject bold text (can be empty)
        m.line2 = "Extinguish the fire"; // 3 star message gameobject text (can be empty)
        m.introCam1 = "Get some water from the water cooler"; // intro camera messages - first line
        m.introCam2 = "And extinguish the fire"; // intro camera messages - second line
        m.introCam3 = "Good luck !"; // intro camera messages - third line

        Config.AllMissions.Add(m);

        // ------ Mission 7  ---- Missing Toy 1
        m = new OneMission();

        m.Id = 7;
        m.Type = 41; // Missing Toy
        m.HasSB = false; // if has SB courtesy
        m.TypeSB = 0; // SB type used if HasSb = true. 0:courtesy, 1:standard


        // Time goals use "<=", so finishing in 80 sec or less gives 3 stars and in 120 sec or less
        // gives 2.
        m.star3 = 80; // 3 star condition value
        m.star2 = 120; // 2 star condition value

        m.starsigne3 = "<=";
        m.starsigne2 = "<=";

        m.starmsg = "Time"; // 3 star message gameobject
        m.starunite = "sec";
        m.opt1 = 0;
        m.opt2 = 2;
        m.opt3 = 1;

        m.line1 = "Radar Find"; // 3 star message gameobject bold text (can be empty)
        m.line2 = "Radar Find"; // 3 star message gameobject text (can be empty)
        m.introCam1 = "Find the lost toy using a radar"; // intro camera messages - first line
        m.introCam2 = "As fast as possible"; // intro camera messages - second line
        m.introCam3 = "Good Luck!"; // intro camera messages - third line

        Config.AllMissions.Add(m);

        // ------ Mission 8  ---- RC Tank 1
        m = new OneMission();

        m.Id = 8;
        m.Type = 40; // RC Tank
        m.HasSB = true; // if has SB courtesy
        m.TypeSB = 0; // SB type used if HasSb = true. 0:courtesy, 1:standard


        // For the RC Tank, stopping it within 30 sec gives 3 stars and within 45 sec gives 2. opt2
        // is 3 here, while the missing toy missions use 2.
        m.star3 = 30; // 3 star condition value
        m.star2 = 45; // 2 star condition value

        m.starsigne3 = "<=";
        m.starsigne2 = "<=";

        m.starmsg = "Time"; // 3 star message gameobject
        m.starunite = "sec";
        m.opt1 = 0;
        m.opt2 = 3;
        m.opt3 = 1;

        m.line1 = "RC Tank"; // 3 star message gameobject bold text (can be empty)
        m.line2 = "Stop the RC Tank"; // 3 star message gameobject text (can be empty)
        m.introCam1 = "The RC Tank is out of control"; // intro camera messages - first line
        m.introCam2 = "Use rockets to stop it"; // intro camera messages - second line
        m.introCam3 = "Good Luck !"; // intro camera messages - third line

        Config.AllMissions.Add(m);

        // ------ Mission 9  ---- Follow 2

        m = new OneMission();

        m.Id = 9;
        m.Type = 8; // Follow
        m.HasSB = false; // if has SB courtesy
        m.TypeSB = 0; // SB type used if HasSb = true. 0:courtesy, 1:standard
        m.star3 = 30; // 3 star condition value
        m.star2 = 45; // 2 star condition value
        m.starmsg = "Max Distance"; // 3 star message gameobject
        m.starunite = "m";
        m.line1 = "Follow The RC Car 2"; // 3 star message gameobject bold text (can be empty)
        m.line2 = string.Empty; // 3 star message gameobject text (can be empty)
        m.introCam1 = "Try to keep up with the RC Car !"; // intro camera messages - first line
        m.introCam2 = "Don't get outrun"; // intro camera messages - second line
        m.introCam3 = "Go !"; // intro camera messages - third line

        m.opt1 = 75;
        m.opt2 = 100;

        Config.AllMissions.Add(m);

        // ------ Mission 10  ---- Gravity Gun 2
        m = new OneMission();
        m.Id = 10;
        m.Type = 39; // stars
        m.HasSB = true; // if has SB courtesy
        m.TypeSB = 0; // SB type used if HasSb = true. 0:courtesy, 1:standard
        // Here star2 is set before star3. The order of assignment has no effect, and the goals are
        // 1 star for 2 and 2 stars for 3.
        m.star2 = 1; // 2 star condition value
        m.star3 = 2; // 3 star condition value
        m.starmsg = "Stars collected"; // 3 star message gameobject
        m.starunite = string.Empty; // 3 star message gameobject unit
        m.starsigne2 = "=";
        m.starsigne3 = "=";

        m.line1 = "Trash Cleanup"; // 3 star message gameobject bold text (can be empty)
        m.line2 = "Help clean up the office"; // 3 star message gameobject text (can be empty)
        m.introCam1 = "Grab all the cola cans"; // intro camera messages - first line
        m.introCam2 = "And drop them"; // intro camera messages - second line
        m.introCam3 = "in the trash can"; // intro camera messages - third line


        Config.AllMissions.Add(m);

        // ------ Mission 11  ---- RC Helicopter Chase 2

        m = new OneMission();

        m.Id = 11;
        m.Type = 8; // Follow
        m.HasSB = false; // if has SB courtesy
        m.TypeSB = 0; // SB type used if HasSb = true. 0:courtesy, 1:standard
        m.star3 = 30; // 3 star condition value
        m.star2 = 50; // 2 star condition value						
        m.starmsg = "Max Distance"; // 3 star message gameobject
        m.starunite = "m";
        m.line1 = "RC Copter Chase 2"; // 3 star message gameobject bold text (can be empty)
        m.line2 = "Follow the RC Copter"; // 3 star message gameobject text (can be empty)
        m.introCam1 = "Keep up with the other RC helicopter"; // intro camera messages - first line
        m.introCam2 = "Don't get outrun"; // intro camera messages - second line
        m.introCam3 = "Go !"; // intro camera messages - third line
        m.opt1 = 20;
        m.opt2 = 35;

        Config.AllMissions.Add(m);

        // ------ Mission 12  ---- Checkpoints 2

        m = new OneMission();

        m.Id = 12;
        m.Type = 5; // Checkpoints
        m.HasSB = false; // if has SB courtesy
        m.TypeSB = 0; // SB type used if HasSb = true. 0:courtesy, 1:standard

        // The 2-star time grows across the checkpoint courses: 45, 60, 90 and 180 sec.
        m.star2 = 60; // 2 star condition value
        m.starmsg = "Time"; // 3 star message gameobject
        m.starunite = "sec";
        m.opt1 = 0;
        m.line1 = "Checkpoint Course 2"; // 3 star message gameobject bold text (can be empty)
        m.line2 = "Finish the course"; // 3 star message gameobject text (can be empty)
        m.introCam1 = "Go through the checkpoints"; // intro camera messages - first line
        m.introCam2 = "as fast as possible"; // intro camera messages - second line
        m.introCam3 = "Don't touch the rings !"; // intro camera messages - third line

        Config.AllMissions.Add(m);

        // ------ Mission 13  ---- RC Tank 2
        m = new OneMission();

        m.Id = 13;
        m.Type = 40; // RC Tank
        m.HasSB = true; // if has SB courtesy
        m.TypeSB = 0; // SB type used if HasSb = true. 0:courtesy, 1:standard


        m.star3 = 30; // 3 star condition value
        m.star2 = 45; // 2 star condition value

        m.starsigne3 = "<=";
        m.starsigne2 = "<=";

        m.starmsg = "Time"; // 3 star message gameobject
        m.starunite = "sec";
        m.opt1 = 0;
        m.opt2 = 3;
        m.opt3 = 1;

        m.line1 = "RC Tank"; // 3 star message gameobject bold text (can be empty)
        m.line2 = "Stop the RC Tank"; // 3 star message gameobject text (can be empty)
        m.introCam1 = "The RC Tank is out of control"; // intro camera messages - first line
        m.introCam2 = "Use rockets to stop it"; // intro camera messages - second line
        m.introCam3 = "Good Luck !"; // intro camera messages - third line

        Config.AllMissions.Add(m);

        // ------ Mission 14  ---- Missing Toy 2
        m = new OneMission();

        m.Id = 14;
        m.Type = 41; // Missing Toy
        m.HasSB = false; // if has SB courtesy
        m.TypeSB = 0; // SB type used if HasSb = true. 0:courtesy, 1:standard


        // The missing toy time goals increase with each repeat of the mission: 80/120, 100/140,
        // then 120/180 sec.
        m.star3 = 100; // 3 star condition value
        m.star2 = 140; // 2 star condition value

        m.starsigne3 = "<=";
        m.starsigne2 = "<=";

        m.starmsg = "Time"; // 3 star message gameobject
        m.starunite = "sec";
        m.opt1 = 0;
        m.opt2 = 2;
        m.opt3 = 1;

        m.line1 = "Radar Find 2"; // 3 star message gameobject bold text (can be empty)
        m.line2 = "Radar Find"; // 3 star message gameobject text (can be empty)
        m.introCam1 = "Find the lost toy using a radar"; // intro camera messages - first line
        m.introCam2 = "As fast as possible"; // intro camera messages - second line
        m.introCam3 = "Good Luck!"; // intro camera messages - third line

        Config.AllMissions.Add(m);

        // ------ Mission 15  ---- Follow 3

        m = new OneMission();

        m.Id = 15;
        m.Type = 8; // Follow
        m.HasSB = false; // if has SB courtesy
        m.TypeSB = 0; // SB type used if HasSb = true. 0:courtesy, 1:standard
        m.star3 = 35; // 3 star condition value
        m.star2 = 50; // 2 star condition value
        m.starmsg = "Max Distance"; // 3 star message gameobject
        m.starunite = "m";
        m.line1 = "Follow The RC Car 3"; // 3 star message gameobject bold text (can be empty)
        m.line2 = string.Empty; // 3 star message gameobject text (can be empty)
        m.introCam1 = "Try to keep up with the RC Car !"; // intro camera messages - first line
        m.introCam2 = "Don't get outrun"; // intro camera messages - second line
        m.introCam3 = "Go !"; // intro camera messages - third line

        m.opt1 = 75;
        m.opt2 = 100;

        Config.AllMissions.Add(m);

        // ------ Mission 16  ---- Gravity Gun 3
        m = new OneMission();
        m.Id = 16;
        m.Type = 39; // stars
        m.HasSB = true; // if has SB courtesy
        m.TypeSB = 0; // SB type used if HasSb = true. 0:courtesy, 1:standard
        m.star3 = 99; // 3 star condition value
        m.star2 = 1; // 2 star condition value
        m.starmsg = "Stars collected"; // 3 star message gameobject
        m.starunite = string.Empty; // 3 star message gameobject unit
        m.starsigne2 = "=";
        m.starsigne3 = "=";

        m.line1 = "Out For Delivery"; // 3 star message gameobject bold text (can be empty)
        m.line2 = "Help get delivery packages to the fron of the office"; // 3 star message gameobject text (can be empty)
        m.introCam1 = "Grab each of the packages"; // intro camera messages - first line
        m.introCam2 = "And drop them at the"; // intro camera messages - second line
        m.introCam3 = "front of the office"; // intro camera messages - third line

        Config.AllMissions.Add(m);

        // ------ Mission 17  ---- RC Helicopter Chase 3

        m = new OneMission();

        m.Id = 17;
        m.Type = 8; // Follow
        m.HasSB = false; // if has SB courtesy
        m.TypeSB = 0; // SB type used if HasSb = true. 0:courtesy, 1:standard
        m.star3 = 30; // 3 star condition value
        m.star2 = 50; // 2 star condition value						
        m.starmsg = "Max Distance"; // 3 star message gameobject
        m.starunite = "m";
        m.line1 = "RC Copter Chase 3"; // 3 star message gameobject bold text (can be empty)
        m.line2 = "Follow the RC Copter"; // 3 star message gameobject text (can be empty)
        m.introCam1 = "Keep up with the other RC helicopter"; // intro camera messages - first line
        m.introCam2 = "Don't get outrun"; // intro camera messages - second line
        m.introCam3 = "Go !"; // intro camera messages - third line
        m.opt1 = 20;
        m.opt2 = 35;

        Config.AllMissions.Add(m);

        // ------ Mission 18  ---- Checkpoints 3

        m = new OneMission();

        m.Id = 18;
        m.Type = 5; // Checkpoints
        m.HasSB = false; // if has SB courtesy
        m.TypeSB = 0; // SB type used if HasSb = true. 0:courtesy, 1:standard

        m.star2 = 90; // 2 star condition value
        m.starmsg = "Time"; // 3 star message gameobject
        m.starunite = "sec";
        m.opt1 = 0;
        m.line1 = "Checkpoint Course 3"; // 3 star message gameobject bold text (can be empty)
        m.line2 = "Finish the course"; // 3 star message gameobject text (can be empty)
        m.introCam1 = "Go through the checkpoints"; // intro camera messages - first line
        m.introCam2 = "as fast as possible"; // intro camera messages - second line
        m.introCam3 = "Don't touch the rings !"; // intro camera messages - third line

        Config.AllMissions.Add(m);

        // ------ Mission 19  ---- FLAM Fire
        m = new OneMission();

        m.Id = 19;
        m.Type = 35; // FLAM
        m.HasSB = true; // if has SB courtesy
        m.TypeSB = 0; // SB type used if HasSb = true. 0:courtesy, 1:standard
        m.star3 = 2; // 3 star condition value
        m.star2 = 1; // 2 star condition value
        m.starmsg = "Stars collected"; // 3 star message gameobject
        m.starunite = string.Empty; // 3 star message gameobject unit
        m.starsigne2 = "=";
        m.starsigne3 = "=";

        m.line1 = "Fire in the office 2"; // 3 star message gameobject bold text (can be empty)
        m.line2 = "Extinguish the fire"; // 3 star message gameobject text (can be empty)
        m.introCam1 = "Get some water from the water cooler"; // intro camera messages - first line
        m.introCam2 = "And extinguish the fire"; // intro camera messages - second line
        m.introCam3 = "Good luck !"; // intro camera messages - third line

        Config.AllMissions.Add(m);

        // ------ Mission 20  ---- Missing Toy 3
        m = new OneMission();

        m.Id = 20;
        m.Type = 41; // Missing Toy
        m.HasSB = false; // if has SB courtesy
        m.TypeSB = 0; // SB type used if HasSb = true. 0:courtesy, 1:standard


        m.star3 = 120; // 3 star condition value
        m.star2 = 180; // 2 star condition value

        m.starsigne3 = "<=";
        m.starsigne2 = "<=";

        m.starmsg = "Time"; // 3 star message gameobject
        m.starunite = "sec";
        m.opt1 = 0;
        m.opt2 = 2;
        m.opt3 = 1;

        m.line1 = "Radar Find 3"; // 3 star message gameobject bold text (can be empty)
        m.line2 = "Radar Find"; // 3 star message gameobject text (can be empty)
        m.introCam1 = "Find the lost toy using a radar"; // intro camera messages - first line
        m.introCam2 = "As fast as possible"; // intro camera messages - second line
        m.introCam3 = "Good Luck!"; // intro camera messages - third line

        Config.AllMissions.Add(m);

        // ------ Mission 21  ---- RC Tank 3
        m = new OneMission();

        m.Id = 21;
        m.Type = 40; // RC Tank
        m.HasSB = true; // if has SB courtesy
        m.TypeSB = 0; // SB type used if HasSb = true. 0:courtesy, 1:standard


        // The third RC Tank allows more time than the first two: 65 sec for 3 stars and 85 sec for
        // 2.
        m.star3 = 65; // 3 star condition value
        m.star2 = 85; // 2 star condition value

        m.starsigne3 = "<=";
        m.starsigne2 = "<=";

        m.starmsg = "Time"; // 3 star message gameobject
        m.starunite = "sec";
        m.opt1 = 0;
        m.opt2 = 3;
        m.opt3 = 1;

        m.line1 = "RC Tank"; // 3 star message gameobject bold text (can be empty)
        m.line2 = "Stop the RC Tank"; // 3 star message gameobject text (can be empty)
        m.introCam1 = "The RC Tank is out of control"; // intro camera messages - first line
        m.introCam2 = "Use rockets to stop it"; // intro camera messages - second line
        m.introCam3 = "Good Luck !"; // intro camera messages - third line

        Config.AllMissions.Add(m);


        // ------ Mission 22  ---- Follow Final

        m = new OneMission();

        m.Id = 22;
        m.Type = 8; // Follow
        m.HasSB = false; // if has SB courtesy
        m.TypeSB = 0; // SB type used if HasSb = true. 0:courtesy, 1:standard
        // The final car follow mission is the most lenient by distance: 50 m for 3 stars and 75 m
        // for 2.
        m.star3 = 50; // 3 star condition value
        m.star2 = 75; // 2 star condition value
        m.starmsg = "Max Distance"; // 3 star message gameobject
        m.starunite = "m";
        m.line1 = "Follow The RC Car Final"; // 3 star message gameobject bold text (can be empty)
        m.line2 = string.Empty; // 3 star message gameobject text (can be empty)
        m.introCam1 = "Try to keep up with the RC Car !"; // intro camera messages - first line
        m.introCam2 = "Don't get outrun"; // intro camera messages - second line
        m.introCam3 = "Go !"; // intro camera messages - third line

        m.opt1 = 75;
        m.opt2 = 100;

        Config.AllMissions.Add(m);

        // ------ Mission 23  ---- RC Helicopter Chase Final

        m = new OneMission();

        m.Id = 23;
        m.Type = 8; // Follow
        m.HasSB = false; // if has SB courtesy
        m.TypeSB = 0; // SB type used if HasSb = true. 0:courtesy, 1:standard
        m.star3 = 35; // 3 star condition value
        m.star2 = 60; // 2 star condition value						
        m.starmsg = "Max Distance"; // 3 star message gameobject
        m.starunite = "m";
        m.line1 = "RC Copter Chase Final"; // 3 star message gameobject bold text (can be empty)
        m.line2 = "Follow the RC Copter"; // 3 star message gameobject text (can be empty)
        m.introCam1 = "Keep up with the other RC helicopter"; // intro camera messages - first line
        m.introCam2 = "Don't get outrun"; // intro camera messages - second line
        m.introCam3 = "Go !"; // intro camera messages - third line
        m.opt1 = 20;
        m.opt2 = 35;

        Config.AllMissions.Add(m);

        // ------ Mission 24  ---- Checkpoints Final

        m = new OneMission();

        m.Id = 24;
        m.Type = 5; // Checkpoints
        m.HasSB = false; // if has SB courtesy
        m.TypeSB = 0; // SB type used if HasSb = true. 0:courtesy, 1:standard

        m.star2 = 180; // 2 star condition value
        m.starmsg = "Time"; // 3 star message gameobject
        m.starunite = "sec";
        m.opt1 = 0;
        m.line1 = "Checkpoint Course Final"; // 3 star message gameobject bold text (can be empty)
        m.line2 = "Finish the course"; // 3 star message gameobject text (can be empty)
        m.introCam1 = "Go through the checkpoints"; // intro camera messages - first line
        m.introCam2 = "as fast as possible"; // intro camera messages - second line
        m.introCam3 = "Don't touch the rings !"; // intro camera messages - third line

        Config.AllMissions.Add(m);


        // Images are found by list position plus one, not by Id. So missionImage-1 belongs to the
        // first mission added, and reordering the missions above changes which image each one
        // gets.
        for (int i = 0; i < Config.AllMissions.Count; i++)
        {
            Sprite loaded = Resources.Load<Sprite>("mission/missionImage-" + (i + 1));
            if (loaded != null)
            {
                Config.AllMissions[i].missionImage = loaded;
            }
            else
            {
                // If a mission image is missing, the shared imageNotFound sprite is used instead,
                // so missionImage is still assigned whenever that sprite exists.
                Config.AllMissions[i].missionImage = Resources.Load<Sprite>("mission/imageNotFound");
            }
            Debug.Log("LOADING IMAGE: " + "mission/missionImage-" + (i + 1));
        }


        // Unlock cost is the list position. The first mission needs 0 stars, the second needs 1,
        // and the last, at position 23, needs 23.
        for (int i = 0; i < Config.AllMissions.Count; i++)
        {
            Config.AllMissions[i].starsToUnlock = i;
        }
    }
}
