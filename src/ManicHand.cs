/*
 * Drives a hand with five ManicThumb children. init collects the thumbs, clears their selection
 * and drops the hand from y 8 to its start. When is2499 is set, reStart picks a colour and
 * pre-colours three random thumbs. selectColor then accepts only that colour, and two correct
 * picks light a progress child, report success and, before the third round, fly the hand out and
 * restart. Otherwise any colour is accepted without counting.
 */
using UnityEngine;
using DG.Tweening;

public class ManicHand : MonoBehaviour {
    public ManicThumb[] thumbList;
    Vector3 defaultPosition;
    int gameStep;
    /// <summary>
    /// 99 means no colour is required, so any colour is accepted until reStart sets one.
    /// </summary>
    int selcolor = 99;
    /// <summary>
    /// 99 also turns off counting and the wrong-colour shake.
    /// </summary>
    int currIndex = 99;
    public bool is2499;
    int doriCnt;

    void Awake()
    {
        defaultPosition = transform.localPosition;
    }

	void Start () 
    {
        if (is2499)
        {
            reStart();
        }
        else
        {
            init();
        }
	}

    void init()
    {
        thumbList = new ManicThumb[5];
        for (int i = 0; i < 5; i++)
        {
            thumbList[i] = transform.GetChild(i).GetComponent<ManicThumb>();
            thumbList[i].isSelected = false;
        }

        PositionUtil.setPosition(transform, 9999, 8, 9999, true);
        transform.DOKill(false);
        transform.DOMoveY(defaultPosition.y, 0.5f);
    }

    public void selectColor(ManicThumb target,int colorIndex)
    {
        CancelInvoke();
        
        if (selcolor==99 || selcolor == colorIndex)
        {
            // An accepted thumb leaves thumbList, so tempDeseltColor no longer clears it.
            thumbList = thumbList.remove(target.GetComponent<ManicThumb>());
            target.selectColor(colorIndex);

            if (currIndex!=99)
            {
                currIndex++;

                // Three pre-coloured thumbs plus two correct picks cover all five thumbs.
                if (currIndex == 2)
                {
                    transform.parent.GetChild(7).GetChild(gameStep).gameObject.SetActive(true);
                    gameStep++;
                    transform.GetComponentInParent<GameInterface>().succIntAdd();
                    if (gameStep!=3)
                    {
                        transform.DOKill(false);
                        transform.DOMoveY(12, 0.5f).OnComplete(reStart).SetDelay(0.5f).SetEase(Ease.InCirc);
                    }
                }
                else
                {
                    SoundCtrlPre.succstep_play();
                }
                EffectCtrl.shineParticle(target.transform.position);
            }
        }

        // Only in counting mode does a wrong colour undo the thumb and shake the hand.
        if (selcolor!=colorIndex && currIndex!=99)
        {
            target.deSelect();
            InvokeRepeating("dori",0,0.02f);
            SoundCtrlPre.jumpFail();
        }
    }

    void dori()
    {
        doriCnt++;
        // Each 0.02 s tick sets x to a random value from -0.5 to 0.5; after 18 ticks, about 0.36
        // s, x goes back to 0.
        PositionUtil.setPosition(transform, Random.Range(-0.5f, 0.5f), 9999, 9999, true);
        if (doriCnt == 18)
        {
            doriCnt = 0;
            PositionUtil.setPosition(transform, 0, 9999, 9999, true);
            CancelInvoke();
        }
    }

    public void tempDeseltColor()
    {
        foreach (ManicThumb thumb in thumbList)
        {
            thumb.deSelect();
        }
    }

    //2499
    public void reStart()
    {
        init();
        selcolor = Random.Range(0,3);

        foreach (ManicThumb thumb in thumbList)
        {
            thumb.deSelect();
        }

        currIndex = 0;
        for(int i =0;i<3;i++)
        {
            // Each pick is removed from the list, so three different thumbs are chosen.
            ManicThumb temp = thumbList[Random.Range(0,thumbList.Length)];
            thumbList = thumbList.remove(temp.GetComponent<ManicThumb>());
            temp.selectedColor(selcolor);
        }
    }
}
