/*
 * Runs the ending that EndingBridge drives. SceneInit clears every part and counter, and each
 * HeartAdd grows the text box. The fifth HeartAdd starts a timed chain of invokes that lights the
 * background tiles, brings in the character and stars, and finally opens FoodEat. Close plays the
 * exit later: after 4.5 s the body drops, the tiles flash and hide, and close3 hands control back
 * to Info.GuiMain and deactivates this object. addInt and addScale are reset only in SceneInit.
 */
using UnityEngine;
using DG.Tweening;

public class EndingSceneMain : MonoBehaviour {
    public Transform EndingTextBox;
    public Transform EndingBoxBG;
    public Transform stars;
    public Transform dotBG;
    public EyeTracking[] tobiAniList;
    public GameObject tobiFace;
    public GameObject tobiBody;
    public FoodEat _foodEat;
    /// <summary>
    /// Counts HeartAdd calls since SceneInit; the value 4 marks the fifth call.
    /// </summary>
    int addInt;
    /// <summary>
    /// The text box starts at endingBoxSt. Only the y of endingBoxend is used, so the box slides up
    /// from -11.3 to -5.57.
    /// </summary>
    Vector3 endingBoxSt = new Vector3(0.24f, -11.3f, -0.9f);
    Vector3 endingBoxend = new Vector3(0.24f, -5.57f, -0.9f);
    /// <summary>
    /// Grows by 0.15 per heart, so the first four hearts scale the box to 0.65, 0.8, 0.95 and 1.1.
    /// </summary>
    float addScale = 0.15f;

    /// <summary>
    /// Channels above 1 over-brighten the material as a white flash, and df restores the normal
    /// tint.
    /// </summary>
    Color wh = new Color(5, 5, 5);
    Color df = new Color(1, 1, 1);

	// Use this for initialization
	void Start () {
	
	}

    void Awake()
    {

    }

    public void Close()
    {
       
        // OnStart of a delayed tween fires when the delay ends, so close1 runs after 4.5 s, just
        // as the drop begins.
        tobiBody.transform.DOLocalMoveY(-7f, 0.5f).OnStart(close1).SetDelay(4.5f).SetEase(Ease.InBack).OnComplete(close2);
    }

    void close1()
    {
        _foodEat.endScene();
        SoundCtrlPre.complete_snd_play(0, 0);
        EndingTextBox.gameObject.SetActive(false);
        EndingTextBox.parent.GetChild(1).gameObject.SetActive(false);
        foreach (Transform _item in stars)
        {
            _item.gameObject.SetActive(false);
        }
        tobiFace.SetActive(false);
        tobiBody.SetActive(true);
        tobiBody.GetComponent<SkeletonAnimation>().setAnimationIndex(3, true);

    }

    void close2()
    {
        tobiBody.SetActive(false);

        foreach (Transform _item in EndingBoxBG)
        {
            int index = _item.GetSiblingIndex();
            Transform _item2 = _item;
            // Each tile flashes white over a random 0.05 to 0.2 s after a random delay of up to
            // 0.4 s, then hides. The local copies give each lambda its own tile and index.
            _item.GetComponent<SpriteRenderer>().material.DOColor(wh, Random.Range(0.05f, 0.2f)).SetDelay(Random.Range(0f, 0.4f)).OnComplete(() => removeBG(_item2)).OnStart(() => sndAdd(index));

        }

        dotBG.gameObject.SetActive(false);
        // 0.6 s outlasts the longest tile tween (0.4 s delay plus 0.2 s) before the GUI returns.
        Invoke("close3", 0.6f);
    }

    void close3()
    {
        Info.GuiMain.gameObject.SetActive(true);
        Info.GuiMain.gamereStart();
        gameObject.SetActive(false);
    }

    void removeBG(Transform target)
    {
        target.gameObject.SetActive(false);
    }

    public void SceneInit()
    {
        Info.snd.stoploopEff();
        // Cancelling pending invokes here and in FoodEat keeps a half-run ending from continuing
        // after a restart.
        CancelInvoke();
        _foodEat.CancelInvoke();
        addInt = 0;
        addScale = 0.15f;
        dotBG.gameObject.SetActive(false);
        tobiBody.gameObject.SetActive(false);
        tobiFace.SetActive(false);
        EndingTextBox.parent.GetChild(1).gameObject.SetActive(false);
        EndingTextBox.parent.GetChild(1).setPosition(9999,-5.57f,9999, true);
        tobiBody.transform.setPosition(9999, -5f, 9999, true);
        gameObject.SetActive(true);
        foreach (Transform _item in EndingBoxBG)
        {
            _item.gameObject.SetActive(false);
        }
        foreach (Transform _item in stars)
        {
            _item.gameObject.SetActive(false);
        }
        // DOKill without completing leaves the tweens where they stopped, and the positions are
        // then set explicitly.
        tobiBody.transform.DOKill(false);
        EndingTextBox.DOKill(false);
        EndingTextBox.localScale = new Vector3(0.2f, 0.2f, 0.2f);
        EndingTextBox.localPosition = endingBoxSt;
        EndingTextBox.parent.GetChild(1).gameObject.SetActive(false);
        EndingTextBox.GetChild(0).gameObject.SetActive(true);
        EndingTextBox.gameObject.SetActive(false);
        EndingTextBox.GetComponent<SpriteRenderer>().material.DOKill(false);
        // The box starts flashed white, and HeartAdd fades it back to normal.
        EndingTextBox.GetComponent<SpriteRenderer>().material.DOColor(wh, 0f);
    }

    public void HeartAdd()
    {
        EndingTextBox.gameObject.SetActive(true);
        EndingTextBox.parent.GetChild(2).gameObject.SetActive(true);
        EndingTextBox.parent.GetChild(2).GetComponent<ParticleSystem>().Play();
        EndingTextBox.DOKill(false);
        EndingTextBox.GetComponent<SpriteRenderer>().material.DOKill(false);
        EndingTextBox.GetComponent<SpriteRenderer>().material.DOColor(wh, 0f);
        // On the fifth heart the box grows to 1.5 and rises. The invokes then tint the tiles at
        // 1.8 s, play the voice at 2 s, show dotBG at 2.2 s and bring in the character at 2.5 s.
        if (addInt == 4)
        {
            EndingTextBox.DOScale(1.5f, 0.5f).SetEase(Ease.OutElastic);
            EndingTextBox.GetComponent<SpriteRenderer>().material.DOColor(df, 0.4f).OnComplete(snackTimeSound);
            EndingTextBox.DOLocalMoveY(endingBoxend.y, 1f).SetDelay(1.5f).SetEase(Ease.InOutBack);
            SoundCtrlPre.complete_snd_play(0, 0);
            Invoke("nextStart", 1.8f);
            Invoke("nextStart1", 2f);
            Invoke("nextStart2", 2.5f);
            Invoke("BGview", 2.2f);
        }
        else
        {
            EndingTextBox.DOScale(0.5f + addScale, 0.5f).SetEase(Ease.OutElastic);
            EndingTextBox.GetComponent<SpriteRenderer>().material.DOColor(df, 0.2f);
        }
        SoundCtrlPre.slot_play(3, 5);
        addScale += 0.15f;
        addInt++;
    }

    void nextStart1()
    {
        Info.snd.addEff("tobi_a");

    }

    void BGview()
    {
        dotBG.gameObject.SetActive(true);
    }

    void nextStart()
    {
        foreach (Transform _item in EndingBoxBG)
        {
            int index = _item.GetSiblingIndex();
            _item.GetComponent<SpriteRenderer>().material.DOColor(wh, 0f);
            // Each tile is set white at once and then fades to normal after a random delay.
            // OnStart calls sndAdd, which activates the tile, so it appears when its fade begins.
            _item.GetComponent<SpriteRenderer>().material.DOColor(df, Random.Range(0.5f, 0.2f)).SetDelay(Random.Range(0f, 0.5f)).OnStart(() => sndAdd(index));
        }

    }

    void nextStart2()
    {
        tobiFace.SetActive(false);
        tobiBody.SetActive(true);
        tobiBody.GetComponent<SkeletonAnimation>().setAnimationIndex(3, true);

        // nextStart3 waits 0.5 s after the body lands, so the face and food appear only after the
        // jump-in.
        tobiBody.transform.DOLocalMoveY(-3.2f, 0.5f).SetEase(Ease.OutBack).OnComplete(delegate() { Invoke("nextStart3", 0.5f); //delay!
        });

        foreach (Transform _item in stars)
        {
            // The stars are placed at a random height between 4.5 and 5 before they are shown.
            _item.setPosition(9999, Random.Range(4.5f, 5f), 9999, true);
            _item.gameObject.SetActive(true);
        }

    }

    void nextStart3()
    {

        tobiFace.SetActive(true);
        tobiBody.GetComponent<SkeletonAnimation>().setAnimationIndex(0, true);
        _foodEat.open();
    }

    void sndAdd(int index)
    {
        SoundCtrlPre.slot_j_play();
        // index is the sibling index captured in the loop, so GetChild returns that same tile.
        EndingBoxBG.GetChild(index).gameObject.SetActive(true);
    }

    void snackTimeSound()
    {
        // Runs when the fifth-heart fade completes and switches the music to the snack theme.
        SoundCtrlPre.snack_play();
        Info.snd.playBGM("bgm_snack");
    }
}
