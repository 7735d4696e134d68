/*
 * Builds the mission catalogue in Config.AllMissions. The list is created if it is null, or
 * emptied in place if it has entries. Eighteen OneMission records are then appended in a fixed
 * order, so a second call rebuilds the same list instead of adding duplicates. List order differs
 * from Id order, and fields a block leaves out keep OneMission's defaults.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public static class InitMissions
{
    public static void setAllMissions()
    {
		
        // Clearing in place keeps the same list instance for any reference that already holds it.
        if (Config.AllMissions != null) {
            if (Config.AllMissions.Count > 0) {
                Config.AllMissions.Clear();
            }
        }
        else {
            Config.AllMissions = new List<OneMission>();
        }

        // A new OneMission is created before each block, so entries don't share values. Id 1 is
        // Type 0, which EndMission hands to FreeFlightMain.missionOK. A rounded time of 20 s or
        // less gives 3 stars, up to 45 s gives 2, and anything slower gives 1.
        OneMission missionCartoon = new OneMission();
        missionCartoon.Id = 1; //NE PAS toucher a cette ID pour l'intro
        missionCartoon.Type = 0;
        missionCartoon.TypeSB = 0;
        missionCartoon.initCam = new Vector3(0, 40, 0);
        missionCartoon.Scene = "FreeFlight";
        missionCartoon.star3 = 20f;
        missionCartoon.star2 = 45f;
        missionCartoon.starmsg = "Time";
        missionCartoon.starunite = "sec";
        missionCartoon.line1 = "FreeFlight";
        missionCartoon.line2 = "Tutorial and Free-Flight mission";
        missionCartoon.introCam1 = "Free  Flight";
        missionCartoon.introCam2 = "Discover  the  House";
        missionCartoon.introCam3 = "and  Find  the  red  Pad !";
        Config.AllMissions.Add(missionCartoon);

        // Id 11, Type 3, timed in seconds. Like the FreeFlight entry, star3 (25) sits below star2
        // (36).
        missionCartoon = new OneMission();
        missionCartoon.Id = 11;
        missionCartoon.Type = 3;
        missionCartoon.TypeSB = 2;
        missionCartoon.Scene = "CheckpointEasy";
        missionCartoon.star3 = 25f;
        missionCartoon.star2 = 36f;
        missionCartoon.starmsg = "Time";
        missionCartoon.initCam = new Vector3(0, -70, 0);
        missionCartoon.starunite = "sec";
        missionCartoon.line1 = "Pool  Rings";
        missionCartoon.line2 = "Pass through the Rings";
        missionCartoon.introCam1 = "Pass  through  the  Rings";
        missionCartoon.introCam2 = "As  fast  as  possible";
        missionCartoon.introCam3 = "Go !";
        Config.AllMissions.Add(missionCartoon);

        // Id 18, Type 2, in metres with fractional thresholds 1.1 and 1.6. It sets opt1 1.5 and
        // opt2 1.8 and turns showExt off.
        missionCartoon = new OneMission();
        missionCartoon.Id = 18;
        missionCartoon.Type = 2;
        missionCartoon.TypeSB = 2;
        missionCartoon.Scene = "FollowMeEasy";
        missionCartoon.star3 = 1.1f;
        missionCartoon.star2 = 1.6f;
        missionCartoon.starmsg = "Max Distance";
        missionCartoon.initCam = new Vector3(10, -80, 0);
        missionCartoon.starunite = "m";
        missionCartoon.showExt = false;
        missionCartoon.opt1 = 1.5f;
        missionCartoon.opt2 = 1.8f;
        missionCartoon.line1 = "Follow  Me";
        missionCartoon.line2 = "Try to Follow the other copter";
        missionCartoon.introCam1 = "Try  to  Follow  Me !";
        missionCartoon.introCam2 = "Don't  let  you  Distanced";
        missionCartoon.introCam3 = "Go !";
        Config.AllMissions.Add(missionCartoon);

        // Id 16, Type 5, with opt1 6 and time thresholds 21 and 30 s.
        missionCartoon = new OneMission();
        missionCartoon.Id = 16;
        missionCartoon.Type = 5;
        missionCartoon.TypeSB = 2;
        missionCartoon.Scene = "CandleExt";
        missionCartoon.star3 = 21f;
        missionCartoon.star2 = 30f;
        missionCartoon.starmsg = "Time";
        missionCartoon.initCam = new Vector3(0, -110f, 0);
        missionCartoon.starunite = "sec";
        missionCartoon.opt1 = 6f;
        missionCartoon.line1 = "Candles";
        missionCartoon.line2 = "Blow out the candles by flying over";
        missionCartoon.introCam1 = "End  of  the  Day";
        missionCartoon.introCam2 = "Blow  out  all  Candles";
        missionCartoon.introCam3 = "Just  flying  over";
        Config.AllMissions.Add(missionCartoon);

        // Id 7, Type 6, "Docker" scene. Under DockerEnd's rules, opt1 3 means three cans must
        // reach the trash before the warning is set. A longest run of at least star3 (3) gives 3
        // stars and at least star2 (2) gives 2, so here star3 sits above star2, because higher is
        // better.
        missionCartoon = new OneMission();
        missionCartoon.Id = 7;
        missionCartoon.Type = 6;
        missionCartoon.TypeSB = 4;
        missionCartoon.AngleCam = 16;
        missionCartoon.TargetCam = 2;
        missionCartoon.Scene = "Docker";
        missionCartoon.star3 = 3f;
        missionCartoon.star2 = 2f;
        missionCartoon.starmsg = "Simultaneous";
        missionCartoon.initCam = new Vector3(-10, -150, 0);
        missionCartoon.starunite = string.Empty;
        missionCartoon.showExt = false;
        missionCartoon.starsigne = "=";
        missionCartoon.takeOff = false;
        missionCartoon.opt1 = 3f;
        missionCartoon.line1 = "Docker";
        missionCartoon.line2 = "Put cans in the trash";
        missionCartoon.introCam1 = "Grab  the  Cans";
        missionCartoon.introCam2 = "Put  them  in  the  trash";
        missionCartoon.introCam3 = "It  is  magnetized !";
        Config.AllMissions.Add(missionCartoon);

        // Id 8, Type 7. Only star2 (4 m) is set; star3 keeps the OneMission default.
        missionCartoon = new OneMission();
        missionCartoon.Id = 8;
        missionCartoon.Type = 7;
        missionCartoon.TypeSB = 2;
        missionCartoon.AngleCam = 10;
        missionCartoon.Scene = "Truck";
        missionCartoon.star2 = 4f;
        missionCartoon.starmsg = "Distance";
        missionCartoon.initCam = new Vector3(30, -40, 0);
        missionCartoon.starunite = "m";
        missionCartoon.line1 = "Truck  Landing";
        missionCartoon.line2 = "Landing on the truck";
        missionCartoon.introCam1 = "Landing  on  the  truck";
        missionCartoon.introCam2 = "Landing  Backwards = 3 stars";
        missionCartoon.introCam3 = "Go !";
        Config.AllMissions.Add(missionCartoon);

        // Id 9, Type 8, counted in rockets, with star3 2 below star2 8 and opt1 4.
        missionCartoon = new OneMission();
        missionCartoon.Id = 9;
        missionCartoon.Type = 8;
        missionCartoon.TypeSB = 5;
        missionCartoon.AngleCam = 28;
        missionCartoon.Scene = "Carte";
        missionCartoon.star3 = 2f;
        missionCartoon.star2 = 8f;
        missionCartoon.starmsg = "Nb Rocket";
        missionCartoon.initCam = new Vector3(10, -80, 0);
        missionCartoon.starunite = string.Empty;
        missionCartoon.showExt = false;
        missionCartoon.opt1 = 4f;
        missionCartoon.line1 = "House  of  Cards";
        missionCartoon.line2 = "Explode Houses of Cards with rockets";
        missionCartoon.introCam1 = "Explode  Houses  of  Cards";
        missionCartoon.introCam2 = "Don't touch Cards with Copter";
        missionCartoon.introCam3 = "Use  Rockets !";
        Config.AllMissions.Add(missionCartoon);

        // Id 2, Type 1. EndMission sends Type 1 to FillWater.missionOK on the Bucket object.
        // Thresholds are 15 and 30 "cl", opt2 is 0.04, and takeOff is off.
        missionCartoon = new OneMission();
        missionCartoon.Id = 2;
        missionCartoon.Type = 1;
        missionCartoon.TypeSB = 1;
        missionCartoon.AngleCam = 18;
        missionCartoon.TargetCam = 2;
        missionCartoon.Scene = "Canadair";
        missionCartoon.star3 = 15f;
        missionCartoon.star2 = 30f;
        missionCartoon.takeOff = false;
        missionCartoon.initCam = new Vector3(0, -100, 0);
        missionCartoon.starmsg = "Water Use";
        missionCartoon.starunite = "cl";
        missionCartoon.opt2 = 0.04f;
        missionCartoon.line1 = "Barbecue  Fire";
        missionCartoon.line2 = "Extinguish the Barbecue Fire";
        missionCartoon.introCam1 = "Barbecue  Fire !";
        missionCartoon.introCam2 = "Take  Water";
        missionCartoon.introCam3 = "and  extinguish  the  Fire";
        Config.AllMissions.Add(missionCartoon);

        // Id 4 shares Type 3 with Id 11, with thresholds of 21 and 29 s and showExt off.
        missionCartoon = new OneMission();
        missionCartoon.Id = 4;
        missionCartoon.Type = 3;
        missionCartoon.TypeSB = 2;
        missionCartoon.Scene = "Checkpoint";
        missionCartoon.star3 = 21f;
        missionCartoon.star2 = 29f;
        missionCartoon.starmsg = "Time";
        missionCartoon.initCam = new Vector3(0, 40, 0);
        missionCartoon.starunite = "sec";
        missionCartoon.showExt = false;
        missionCartoon.line1 = "Indoor  Rings";
        missionCartoon.line2 = "Pass through the Rings";
        missionCartoon.introCam1 = "Pass  through  the  Rings";
        missionCartoon.introCam2 = "As  fast  as  possible";
        missionCartoon.introCam3 = "Go !";
        Config.AllMissions.Add(missionCartoon);

        // Id 15, the second Type 6 layout, has the same star thresholds as Id 7. Its opt1 is 4, so
        // under DockerEnd's rules four cans must reach the trash, and it leaves showExt at the
        // default where Id 7 sets it false.
        missionCartoon = new OneMission();
        missionCartoon.Id = 15;
        missionCartoon.Type = 6;
        missionCartoon.TypeSB = 4;
        missionCartoon.AngleCam = 16;
        missionCartoon.TargetCam = 2;
        missionCartoon.Scene = "DockerExt";
        missionCartoon.star3 = 3f;
        missionCartoon.star2 = 2f;
        missionCartoon.starmsg = "Simultaneous";
        missionCartoon.initCam = new Vector3(10, -70, 0);
        missionCartoon.starunite = string.Empty;
        missionCartoon.starsigne = "=";
        missionCartoon.takeOff = false;
        missionCartoon.opt1 = 4f;
        missionCartoon.line1 = "After  party";
        missionCartoon.line2 = "Put cans in the trash";
        missionCartoon.introCam1 = "After  a  Pool  Party ...";
        missionCartoon.introCam2 = "Put  Cans  in  the  trash";
        missionCartoon.introCam3 = "It  is  magnetized !";
        Config.AllMissions.Add(missionCartoon);

        // Id 6 shares Type 5 and opt1 6 with Id 16, with tighter time thresholds of 20 and 29 s.
        missionCartoon = new OneMission();
        missionCartoon.Id = 6;
        missionCartoon.Type = 5;
        missionCartoon.TypeSB = 2;
        missionCartoon.Scene = "Candle";
        missionCartoon.star3 = 20f;
        missionCartoon.star2 = 29f;
        missionCartoon.starmsg = "Time";
        missionCartoon.initCam = new Vector3(0, 80, 0);
        missionCartoon.starunite = "sec";
        missionCartoon.showExt = false;
        missionCartoon.opt1 = 6f;
        missionCartoon.line1 = "Indoor  candles";
        missionCartoon.line2 = "Blow out the candles by flying over";
        missionCartoon.introCam1 = "Find  the  6  candles";
        missionCartoon.introCam2 = "Blow  out  by  flying  over";
        missionCartoon.introCam3 = "Go !";
        Config.AllMissions.Add(missionCartoon);

        // Id 10, Type 4, scores train damage with star3 0 and star2 10. It is the only entry that
        // sets DistanceCam (7) and the only one with a negative TargetCam (-1), and it sets opt1
        // and opt3 to 1.
        missionCartoon = new OneMission();
        missionCartoon.Id = 10;
        missionCartoon.Type = 4;
        missionCartoon.TypeSB = 3;
        missionCartoon.Scene = "TrainSavePiscine";
        missionCartoon.AngleCam = 13;
        missionCartoon.TargetCam = -1;
        missionCartoon.DistanceCam = 7f;
        missionCartoon.star3 = 0;
        missionCartoon.star2 = 10f;
        missionCartoon.starmsg = "Train Damage";
        missionCartoon.initCam = new Vector3(0, 80, 0);
        missionCartoon.starunite = string.Empty;
        missionCartoon.opt1 = 1;
        missionCartoon.opt3 = 1;
        missionCartoon.line1 = "Escort  Train";
        missionCartoon.line2 = "Escort the Train - remove the obstacles";
        missionCartoon.introCam1 = "Remove  the  Obstacles";
        missionCartoon.introCam2 = "Escort  the  Train";
        missionCartoon.introCam3 = "You  Have  Machine  Gun";
        Config.AllMissions.Add(missionCartoon);

        // Id 3, Type 2, has a tighter star3 of 1 than Id 18, with opt1 1.4 and opt2 2.1.
        missionCartoon = new OneMission();
        missionCartoon.Id = 3;
        missionCartoon.Type = 2;
        missionCartoon.TypeSB = 2;
        missionCartoon.Scene = "FollowMe";
        missionCartoon.showExt = false;
        missionCartoon.star3 = 1f;
        missionCartoon.star2 = 1.6f;
        missionCartoon.starmsg = "Max Distance";
        missionCartoon.initCam = new Vector3(0, 40, 0);
        missionCartoon.starunite = "m";
        missionCartoon.opt1 = 1.4f;
        missionCartoon.opt2 = 2.1f;
        missionCartoon.line1 = "Follow  Me  2";
        missionCartoon.line2 = "Try to Follow the other copter";
        missionCartoon.introCam1 = "Try  to  Follow  Me !";
        missionCartoon.introCam2 = "Don't  let  you  distanced";
        missionCartoon.introCam3 = "Go !";
        Config.AllMissions.Add(missionCartoon);

        // Id 17, Type 9, is the only entry that sets modeCam (1). It has star3 1, star2 5 and opt1
        // 4, with takeOff off.
        missionCartoon = new OneMission();
        missionCartoon.Id = 17;
        missionCartoon.Type = 9;
        missionCartoon.TypeSB = 2;
        missionCartoon.Scene = "Demolition";
        missionCartoon.star3 = 1f;
        missionCartoon.star2 = 5f;
        missionCartoon.starmsg = "Collision Map";
        missionCartoon.takeOff = false;
        missionCartoon.initCam = new Vector3(10, -60, 0);
        missionCartoon.starunite = string.Empty;
        missionCartoon.showExt = false;
        missionCartoon.opt1 = 4f;
        missionCartoon.modeCam = 1;
        missionCartoon.line1 = "Demolition";
        missionCartoon.line2 = "Explode Houses of Cards with copter";
        missionCartoon.introCam1 = "Demolition  Time !";
        missionCartoon.introCam2 = "Falling  House  of  Cards";
        missionCartoon.introCam3 = "Camera  is  Static";
        Config.AllMissions.Add(missionCartoon);

        // Id 14 shares Type 1 with Id 2 and also sets opt1 1. Its star3 is 20, and it leaves
        // takeOff at the default.
        missionCartoon = new OneMission();
        missionCartoon.Id = 14;
        missionCartoon.Type = 1;
        missionCartoon.TypeSB = 1;
        missionCartoon.AngleCam = 18;
        missionCartoon.TargetCam = 2;
        missionCartoon.Scene = "CanadairSave";
        missionCartoon.star3 = 20f;
        missionCartoon.star2 = 30f;
        missionCartoon.initCam = new Vector3(0, -100, 0);
        missionCartoon.starmsg = "Water Use";
        missionCartoon.starunite = "cl";
        missionCartoon.opt1 = 1;
        missionCartoon.opt2 = 0.04f;
        missionCartoon.line1 = "Save  Robot";
        missionCartoon.line2 = "Save the Robot from Fire";
        missionCartoon.introCam1 = "Save  the  Robot !";
        missionCartoon.introCam2 = "Take  Water";
        missionCartoon.introCam3 = "and  extinguish  the  Fire";
        Config.AllMissions.Add(missionCartoon);

        // Id 12, Type 3, is the only ring entry that sets opt1 (4). It has a wide gap between
        // star3 23 and star2 65.
        missionCartoon = new OneMission();
        missionCartoon.Id = 12;
        missionCartoon.Type = 3;
        missionCartoon.TypeSB = 2;
        missionCartoon.Scene = "CheckpointHard";
        missionCartoon.star3 = 23f;
        missionCartoon.star2 = 65f;
        missionCartoon.starmsg = "Time";
        missionCartoon.initCam = new Vector3(0, 120, 0);
        missionCartoon.starunite = "sec";
        missionCartoon.opt1 = 4f;
        missionCartoon.line1 = "Long  Rings";
        missionCartoon.line2 = "Pass through the Rings";
        missionCartoon.introCam1 = "Pass  through  the  Rings";
        missionCartoon.introCam2 = "'3Stars  Ring'  for  3  stars";
        missionCartoon.introCam3 = "Go !";
        Config.AllMissions.Add(missionCartoon);

        // Id 13, Type 2, has thresholds of 1.1 and 1.7 m, with opt1 1.5 and opt2 2.1.
        missionCartoon = new OneMission();
        missionCartoon.Id = 13;
        missionCartoon.Type = 2;
        missionCartoon.TypeSB = 2;
        missionCartoon.Scene = "FollowMeExt";
        missionCartoon.star3 = 1.1f;
        missionCartoon.star2 = 1.7f;
        missionCartoon.starmsg = "Max Distance";
        missionCartoon.initCam = new Vector3(0, 80, 0);
        missionCartoon.starunite = "m";
        missionCartoon.opt1 = 1.5f;
        missionCartoon.opt2 = 2.1f;
        missionCartoon.line1 = "World  tour";
        missionCartoon.line2 = "Try to Follow the other copter";
        missionCartoon.introCam1 = "Don't  let  you  Distanced";
        missionCartoon.introCam2 = "Try  to  Follow  Me !";
        missionCartoon.introCam3 = "Go !";
        Config.AllMissions.Add(missionCartoon);

        // Id 5 shares Type 4 with Id 10 but sets takeOff true explicitly and leaves opt1 and opt3
        // at their defaults.
        missionCartoon = new OneMission();
        missionCartoon.Id = 5;
        missionCartoon.Type = 4;
        missionCartoon.TypeSB = 3;
        missionCartoon.Scene = "TrainSave";
        missionCartoon.AngleCam = 3;
        missionCartoon.star3 = 0;
        missionCartoon.star2 = 10f;
        missionCartoon.takeOff = true;
        missionCartoon.starmsg = "Train Damage";
        missionCartoon.initCam = new Vector3(70, -40, 0);
        missionCartoon.starunite = string.Empty;
        missionCartoon.showExt = false;
        missionCartoon.line1 = "Escort  Train  2";
        missionCartoon.line2 = "Escort the Train - remove the obstacles";
        missionCartoon.introCam1 = "Remove  the  Obstacles";
        missionCartoon.introCam2 = "Escort  the  Train";
        missionCartoon.introCam3 = "Use  Machine  Gun";
        Config.AllMissions.Add(missionCartoon);
    }

}
