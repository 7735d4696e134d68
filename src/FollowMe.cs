/*
 * Runs a chase mission. An "AI" helicopter flies through waypoints, each a ParcoursInit naming the
 * points that may follow, while the player's "Apache" must keep up. Update waits 0.6 s into Step
 * 1, then each frame measures the distance between the two. It fails the mission beyond
 * DistanceFailed and keeps the largest distance as the score. Reaching a waypoint with no
 * successors ends the mission and grades the maximum distance, where a smaller value gives more
 * stars.
 */
using UnityEngine;


public class FollowMe : MonoBehaviour 
{
    GameObject currentPos;	
	AiPointToPointMove myPointToPointMove;
	AiMove aiMove;
	Vector3 vGoal;
		
    Transform myHeli;
    Transform aiHeli;
    float maxDistance;
	
	Clignote myWarn;
	
	bool isFinnished;
    Write myWrite;
    public float DistanceFailed = 2.0f;
    bool once;
	float wait1sec;
	float distance = 1000;
   
    HeliFailed myHeliFailed;
	// Use this for initialization
	void Start () 
	{
		wait1sec = 0.0f;
		Config.winScore = "0.7";
		Config.currentScore = 0.7f;
		distance = 1000;
		isFinnished = false;
		maxDistance = 0.0f;
		audio.volume = 0.8f;
		once = false;
		currentPos = GameObject.Find("ParcoursPos1");
		aiHeli = GameObject.Find("AI").transform;
		myHeli = GameObject.Find("Apache").transform;
        myPointToPointMove = (AiPointToPointMove)gameObject.GetComponent(typeof(AiPointToPointMove));
		aiMove = (AiMove)gameObject.GetComponent(typeof(AiMove));
		vGoal = currentPos.transform.position;
		myWarn =  (Clignote)GameObject.Find("PadFin").GetComponent(typeof(Clignote));
        myWrite = (Write)GameObject.Find("Main Camera").GetComponent(typeof(Write));
        myHeliFailed = (HeliFailed)GameObject.Find("HeliFailed").GetComponent(typeof(HeliFailed));
	}
	
	// Update is called once per frame
	void Update () 
	{
		// wait1sec grows only during Step 1, so the 0.6 s delay counts from the start of play.
		if(Config.Step != 1 || isFinnished || wait1sec<0.6f)
		{
			if(Config.Step == 1) wait1sec+=Time.deltaTime;
			return;
		}
		
		if(!once) 
		{
			once = true;aiHeli.audio.Play();
		}
		
		// The distance is floored, then divided by 10. A gap of 20.9 gives 2.0, which passes,
		// while 21.0 gives 2.1, which fails against the default of 2.0.
		distance = Mathf.Floor(Vector3.Distance(myHeli.position,aiHeli.position))/10.0f;
		if(distance>DistanceFailed && Config.Step == 1)
        {
            myWrite.hasFailedExplication = true;
            myWrite.failedExplication = "You have been distanced";
            myHeliFailed.failedFin(3);
        }

		if(distance>maxDistance)
			maxDistance = distance;

		Config.currentScore = maxDistance;
		Config.winScore = distance.ToString("F1");
		
		// A waypoint counts as reached when the value returned by go is under 7.
		float dist= myPointToPointMove.go(vGoal);
		
		if(dist<7.00f)
		{
			aiMove.AllStop();
			ParcoursInit myParcoursInit = (ParcoursInit)currentPos.GetComponent(typeof(ParcoursInit));
			// Random.Range with ints excludes the upper bound, so any successor can be picked. A
			// single successor is taken directly, and an empty array ends the route.
			if(myParcoursInit.nextId.Length>1)
			{
				int roll1 = Random.Range(0,myParcoursInit.nextId.Length);
				currentPos = myParcoursInit.nextId[roll1];
			}
			else if(myParcoursInit.nextId.Length==1)
			{
				currentPos = myParcoursInit.nextId[0];
			}
			else
			{
				isFinnished = true;
				myWarn.setWarning();
				myWrite.ecrire("Nobody can outrun you !","Go to the red Pad",6.0f,1,-1);
				float roundScore = maxDistance;
                if (roundScore <= Config.currentMISSION.star3)
                Config.winNbStar = 3;
                else if (roundScore <= Config.currentMISSION.star2)
                Config.winNbStar = 2;
				else
				Config.winNbStar = 1;
				
				Config.winScore = roundScore.ToString("F1");
				myWrite.changeTextFin();
			}
			vGoal = currentPos.transform.position;
		}
	}
}
