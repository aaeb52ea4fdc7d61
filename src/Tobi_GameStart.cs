/*
 * Runs the screens between mini-games. A tap, or autostart, calls Info.GuiMain.gameStart.
 * TobiBeyondGame resets the timer, advances Info.allGames and animates a title naming the next
 * game; when the title finishes leaving, GameStart starts that game and the timer. succ and fail
 * show a result panel and, unless succ is told it is the last game, schedule TobiBeyondGame again,
 * so rounds chain through timed Invokes that forceQuit can cancel.
 */
using UnityEngine;
using DG.Tweening;
using Spine.Unity;


public class Tobi_GameStart : MonoBehaviour
{
    Transform tobi_Fail;
    Transform tobi_Succ;
    Transform tobi;
    Transform title;
    Transform black;
    public TimeProg TimeProgress;
    float titleDefaultY;

    public bool autostart;

    /// <summary>
    /// stringList and stringSndList are parallel arrays. The index of Info.gameType in the first
    /// picks both the title child and the voice clip, so the two must keep the same order and
    /// length.
    /// </summary>
    string[] stringList = new string[27]{
        "drop","smash","cross","blow","wipe","climb",
        "extinguish","jump","brush","find","draw","pull",
        "paint","clean","rescue","spin","hammer","match",
        "mow","catch_","decorate",
        "pop","crack","feed","fillbucks","waterplants","connect"};

    string[] stringSndList = new string[27]{
        "mw_drop","mw_smash","mw_cross","mw_blow","mw_wipe","mw_climb",
        "mw_extinguish","mw_jump","mw_brush","mw_find","mw_draw","mw_pull",
        "mw_paint","mw_clean","mw_rescue","mw_spin","mw_hammer","mw_match",
        "mw_mow","mw_catch_","mw_decorate",
        "mw_pop","mw_crack","mw_feed","mw_fillbucks","mw_waterplants","mw_connect"
    };

    string[] BGMlist = new string[5] { "bgm_a", "bgm_b", "bgm_c", "bgm_d", "bgm_e" };

    private int bgmCnt;


    // Use this for initialization
    void Start()
    {
		if (autostart) {
			// The invoke fires after Start has cached the children below.
			Invoke("OnMouseDown",0.1f);
		}

        title = transform.GetChild(1);
        tobi_Fail = transform.GetChild(2);
        tobi_Succ = transform.GetChild(3);
        tobi = transform.GetChild(4);
        black = transform.GetChild(5);
        titleDefaultY = title.localPosition.y;

        title.gameObject.SetActive(false);
        tobi_Fail.gameObject.SetActive(false);
        tobi_Succ.gameObject.SetActive(false);
    }

    public void ending()
    {
        Invoke("ending2", 1.5f);
    }

    void ending2()
    {
        tobi_Succ.gameObject.SetActive(false);
    }

    public void TobiBeyondGame()
    {
        TimeProgress.timerReset();

        tobi.gameObject.SetActive(false);
        tobi_Fail.gameObject.SetActive(false);
        tobi_Succ.gameObject.SetActive(false);
        black.gameObject.SetActive(false);

        title.gameObject.SetActive(true);
        // The title drops 1 unit and rises back to its default over 0.8 seconds. From the 1-second
        // mark it slides 1 unit down over 0.3 seconds, and completing that tween calls GameStart.
        PositionUtil.addPosition(title, 9999, -1f, 9999, true);
        title.DOMoveY(titleDefaultY, 0.8f).SetEase(Ease.OutBack);
        title.DOMoveY(titleDefaultY - 1f, 0.3f).SetDelay(1f).SetEase(Ease.InBack).OnComplete(GameStart);
        title.DORotate(new Vector3(-30, 0), 0);
        title.DORotate(new Vector3(0, 0), 0.6f).SetEase(Ease.OutBack);

        // Advances Info.allGames before the background name and game type are read from Info.
        Info.allGames.next();
        Info.gui_bgcolor.setBG(Info.gameBGname);

        titleChg(Info.gameType);
    }

    public void forceQuit()
    {
        // Kills the title tweens without completing them, so the OnComplete that would call
        // GameStart never runs. CancelInvoke drops any scheduled TobiBeyondGame, ending2 or
        // HrtSceneStart calls.
        title.DOKill(false);
        CancelInvoke();
    }

    public void GameStart()
    {
        title.gameObject.SetActive(false);
        black.gameObject.SetActive(false);

        Info.allGames.gameStart();
        TimeProgress.timerStart();
    }

    private void titleChg(string gameType)
    {
        // gameType must appear in stringList; the index found here also selects the voice clip
        // below.
        int i = System.Array.IndexOf(stringList, gameType);
        foreach (Transform g in title.GetChild(1))
        {
            g.gameObject.SetActive(false);
        }
        title.GetChild(1).GetChild(i).gameObject.SetActive(true);


        foreach (Transform g in title.GetChild(0))
        {
            g.gameObject.SetActive(false);
        }
        // The integer Random.Range excludes 4, so one of children 0 to 3 under title child 0 is
        // shown.
        title.GetChild(0).GetChild(Random.Range(0, 4)).gameObject.SetActive(true);

        Info.snd.addVoc( stringSndList[i]);

        // Background music cycles from bgm_a to bgm_e in order and wraps back to bgm_a on the
        // sixth title.
        Info.snd.playBGM(BGMlist[bgmCnt]);
        bgmCnt++;
        bgmCnt = bgmCnt % BGMlist.Length;
    }

    public void succ(bool isLast = false)
    {
        if (!isLast)
        {
            Invoke("TobiBeyondGame", 3.5f);
        }
        tobi_Succ.gameObject.SetActive(true);

        // The integer range gives 0 to 2, and the same index picks both the comment child shown
        // and the voice line played.
        int commentIndex = Random.Range(0, 3);
        foreach (Transform t in tobi_Succ.GetChild(0).GetChild(1))
        {
            t.gameObject.SetActive(false);
        }
        tobi_Succ.GetChild(0).GetChild(1).GetChild(commentIndex).gameObject.SetActive(true);
        SoundCtrlPre.complete_voc_play(commentIndex);

        tobi_Succ.GetChild(0).DORotate(new Vector3(-20, 0), 0);
        tobi_Succ.GetChild(0).DORotate(new Vector3(0, 0), 0.8f);

        black.gameObject.SetActive(true);

        // For gameIndex 15 the tobi object is not activated here. Otherwise it plays a random
        // animation from 1 to 4 and is hidden again after 1.5 seconds.
        if (Info.currentGame.gameIndex == 15)
        {
		}
		else{
            tobi.gameObject.SetActive(true);
            SpineUtil.setAnimationIndex(tobi.GetComponent<SkeletonAnimation>(), Random.Range(1, 5), true);
            Invoke("HrtSceneStart", 1.5f);
        }
    }


    void HrtSceneStart()
    {
        tobi.gameObject.SetActive(false);
    }

    public void fail()
    {
        // A failure always schedules the next game, after 1.5 seconds instead of the 3.5 used on
        // success.
        Invoke("TobiBeyondGame", 1.5f);
        tobi_Fail.gameObject.SetActive(true);
        tobi.gameObject.SetActive(true);
        SpineUtil.setAnimationIndex(tobi.GetComponent<SkeletonAnimation>(), 0, true);
        tobi_Fail.GetChild(0).DORotate(new Vector3(-20, 0), 0);
        tobi_Fail.GetChild(0).DORotate(new Vector3(0, 0), 0.8f);

        black.gameObject.SetActive(true);
    }

    private void OnMouseDown()
    {
        // Removing the collider means the tap can start the game only once.
        Destroy(GetComponent<BoxCollider2D>());
        Info.GuiMain.gameStart();
    }
}
