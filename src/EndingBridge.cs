/*
 * Plays the heart burst that opens the ending. Each heart under hrtContainer pops in after a
 * random delay, flies toward the centre and washes out, and each arrival tells EndingSceneMain to
 * count one heart. Awake stores the hearts' start positions so that reset can restore them, either
 * 2.5 s after startEnding or at once on forceQuit. SceneInit runs 0.2 s into startEnding, before
 * any heart can arrive, because the earliest arrival is at 1.05 s.
 */
using UnityEngine;
using DG.Tweening;

public class EndingBridge : MonoBehaviour {
    public Transform hrtContainer;
    public EndingSceneMain EndingScene_Main;
    /// <summary>
    /// The array is indexed by sibling index in reset, so hrtContainer needs at least five children
    /// for Awake and no more than five for reset.
    /// </summary>
    Vector3[] posilist = new Vector3[5];

    public bool autoStart;

    void Awake()
    {
        for (int i = 0; i < 5; i++)
        {
            posilist[i] = hrtContainer.GetChild(i).localPosition;
        }
    }

	// Use this for initialization
	void Start () {
        if (autoStart)
            Invoke("startEnding", 1f);
	}

    public void startEnding()
    {
        foreach (Transform _item in hrtContainer)
        {
            _item.gameObject.SetActive(true);
            float rand = Random.Range(0f, 1.1f);
            // The three scale tweens chain by delay: an elastic pop to 1.3, a jump to 5 at
            // rand+0.4, then a settle to 1.5 at rand+0.6. For example, rand 0.5 gives steps at
            // 0.5, 0.9 and 1.1 s.
            _item.DOScale(1.3f, 0.4f).SetEase(Ease.OutElastic).SetDelay(rand);
            _item.DOScale(5f, 0.2f).SetDelay(rand + 0.4f);
            _item.DOScale(1.5f, 0.2f).SetDelay(rand + 0.6f);
            Vector3 temp = _item.position;
            // x is pulled to 30% of its world x and y into a small band around 0. Each finished
            // move calls HeartAdd, so five hearts drive its five-step count.
            _item.DOMove(new Vector3(temp.x * 0.3f, Random.Range(-0.2f, 0.2f), 0f), 0.7f).SetDelay(rand + 0.35f).OnComplete(endingStartAdd).OnStart(endingStartAddonStart);
            // Channels above 1 with alpha 0 wash the heart out to white while fading it.
            _item.GetComponent<SpriteRenderer>().material.DOColor(new Color(5f, 5f, 5f, 0f), 0.3f).SetDelay(rand + 0.8f);
        }
        Invoke("endingStart", 0.2f);
        SoundCtrlPre.yeah_play();
        Invoke("reset", 2.5f);
    }

    public void forceQuit()
    {
        EndingScene_Main.SceneInit();
        // Stops the pending endingStart and reset invokes, and reset is then called directly.
        CancelInvoke();
        foreach (Transform _item in hrtContainer)
        {
            // Killing the tweens stops their OnComplete callbacks from calling HeartAdd after
            // SceneInit has cleared the count.
            _item.DOKill(false);
            _item.GetComponent<SpriteRenderer>().material.DOKill(false);
        }
        reset();
    }

    void endingStartAddonStart()
    {
        SoundCtrlPre.slot_j_play();
    }

    void endingStartAdd()
    {
        EndingScene_Main.HeartAdd();
    }

    void endingStart()
    {
        EndingScene_Main.SceneInit();
    }

    void reset()
    {
        foreach (Transform _item in hrtContainer)
        {
            _item.gameObject.SetActive(false);
            ScaleUtil.setScale(_item, 1, 1, 1f);
            _item.localPosition = posilist[_item.GetSiblingIndex()];
            // A zero-duration tween restores the normal tint immediately.
            _item.GetComponent<SpriteRenderer>().material.DOColor(new Color(1, 1, 1), 0f);
        }
    }

	
}
