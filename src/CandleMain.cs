/*
 * Times a candle mission while Config.Step is 1, and ends it once every CandleOne under "Mission"
 * reports isEstinguish. Each OneMore call adds one to currentScore, then checks all the candles.
 * The rounded time then sets the star count, where a lower time gives more stars.
 */
using UnityEngine;

public class CandleMain : MonoBehaviour
{
    public bool isFinished = false;
    private Clignote myWarn;
    private Write myWrite;
    private CandleOne[] allChildren;
    private float mytime;
    // Use this for initialization

    void Start()
    {
        Config.winScore = "0";
        Config.currentScore = 0;
        isFinished = false;
        mytime = 0;
        myWarn = (Clignote)GameObject.Find("PadFin").GetComponent(typeof(Clignote));
        myWrite = (Write)GameObject.Find("Main Camera").GetComponent(typeof(Write));
        allChildren = GameObject.Find("Mission").GetComponentsInChildren<CandleOne>();
    }

    // Update is called once per frame
    void Update()
    {
        // The timer runs only in Step 1 and stops for good once the mission is finished.
        if (Config.Step == 1 && !isFinished)
        {
            mytime += Time.deltaTime;
            Config.winScore = mytime.ToString("F1");
        }
    }
    public void OneMore()
    {
        bool isWin = true;
        Config.currentScore++;
        // The check stops at the first candle still lit.
        foreach (CandleOne go in allChildren)
        {
            if (!go.isEstinguish)
            {
                isWin = false;
                break;
            }
        }
        if (isWin)
        {
            isFinished = true;
            myWarn.setWarning();
            myWrite.ecrire("The Candles are extinguished !", "Go to the red Pad", 6.0f,1,-1);
            // The time is rounded to one decimal so the star thresholds compare against the shown
            // value. For example, 42.36 becomes 42.4, which gives 3 stars if it is at most star3.
            float roundScore = Mathf.Round(mytime*10)/10;
            
            if (roundScore <= Config.currentMISSION.star3)
                Config.winNbStar = 3;
            else if (roundScore <= Config.currentMISSION.star2)
                Config.winNbStar = 2;
            else
            Config.winNbStar = 1;

            Config.winScore = roundScore.ToString("F1");
        }
    }
}
