/*
 * Drives the round timer. While a round runs, Update adds elapsed time against the current game's
 * limitTime and slides the icon and bar to match. tobiStatCHK, polled every 0.02 seconds, moves
 * the icon through three stages and fails the game near the end. timerStart begins a round,
 * timerStop freezes the animations and polling, and timerReset returns the markers and stage to
 * the start.
 */
using UnityEngine;
using UnityEngine.UI;
using Spine.Unity;
using DG.Tweening;

public class TimeProg : MonoBehaviour
{
    private Transform tobiIcon;
    private Transform timeBar;
    private Transform timeBarAni;

    float iconEndx = 12.0f;
    float timeBarEndx = 12.5f;

    float iconStartx;
    float timeBarStartx;

    float currentPercent = 0;

    // Use this for initialization
    void Awake()
    {
        tobiIcon = transform.GetChild(0); //equal transform.GetChild(0).transform
        timeBar = transform.GetChild(1).GetChild(0);
        timeBarAni = transform.GetChild(1).GetChild(1);
        gameTotalTime = Info.gameTotalTime;
        timeBarAni.GetComponent<Animator>().Play("progressAni");
    }

    public void timerStart()
    {
        tobiIconAni.timeScale = 1.0f;
        timeBarAni.GetComponent<Animator>().speed = 1;

        Info.snd.stoploopEff();

        isGaming = true;
        // Each tick advances at most one stage, because the checks form an else-if chain.
        InvokeRepeating("tobiStatCHK", 0, 0.02f);
    }

    public void timerReset()
    {

        // iconStartx and timeBarStartx are never assigned in this class, so both markers return to
        // x 0, which is where Update places them at 0 percent.
        PositionUtil.setPosition(tobiIcon, iconStartx, 9999, 9999, true);
        PositionUtil.setPosition(timeBar, timeBarStartx, 9999, 9999, true);
        currentPercent = gameCurrentTime = 0;
        tobiStat = 0;
        tobiIconChg();
    }

    public SlotNums slotnums;

    public void succ()
    {
        timerStop();
        slotnums.succOnce();
    }

    public bool isLast()
    {
        bool r = false;
        // Returns true only when succNum is exactly 5.
        if (slotnums.succNum == 5)
        {
            r = true;
        }
        return r;
    }

    public void timerStop()
    {
        isGaming = false;
        timeBarAni.GetComponent<Animator>().speed = 0;
        tobiIconAni.timeScale = 0;
        CancelInvoke();
        Info.snd.stoploopEff();
    }

    private float gameCurrentTime;
    private float gameTotalTime;
    private bool isGaming;

    private void tobiStatCHK()
    {
        // Thresholds: above 50 percent moves to stage 1, above 80 percent moves to stage 2 and
        // starts the looping tictoc sound, and above 99 percent stops the timer and fails.
        if (tobiStat == 0 && currentPercent > 0.5f)
        {
            tobiStat = 1;
            tobiIconChg();
        }
        else if (tobiStat == 1 && currentPercent > 0.8f)
        {
            tobiStat = 2;
            tobiIconChg();
            Info.snd.addloopEff("tictoc");
        }
        else if (tobiStat == 2 && currentPercent > 0.99f)
        {
            timerStop();
            gamefail();
        }
    }


    public SkeletonAnimation tobiIconAni;
    private int tobiStat = 0;

    private void gamefail()
    {
        Info.currentGame.fail();
        Info.GuiMain.fail();
    }

    // Update is called once per frame
    void Update()
    {
        if (isGaming)
        {
            gameCurrentTime += Time.deltaTime;
            // limitTime is read again every frame, so changing it mid-round rescales progress
            // immediately.
            gameTotalTime = Info.currentGame.limitTime;

            // Example: with limitTime 10 and 5.1 seconds elapsed, percent is 0.51, which puts the
            // icon at x 6.12 and the bar at 6.375.
            currentPercent = gameCurrentTime / gameTotalTime;
            PositionUtil.setPosition(tobiIcon, iconEndx * currentPercent, 9999, 9999, true);
            PositionUtil.setPosition(timeBar, timeBarEndx * currentPercent, 9999, 9999, true);
        }
    }

    private void tobiIconChg()
    {
        // Picks the skeleton animation at position tobiStat in its data list, and runs the bar
        // animator at speed 1, 2 or 3 for stages 0, 1 and 2.
        string aniname = tobiIconAni.skeleton.Data.Animations.Items[tobiStat].name;
        tobiIconAni.state.SetAnimation(0, aniname, true);
        timeBarAni.GetComponent<Animator>().speed = tobiStat + 1;
    }
}
