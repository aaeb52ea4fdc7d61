/*
 * Runs a crossing step game. Two sibling lights cycle red and green on their own timers, and each
 * click on this object tries to advance tobi one stage. Clicking while that stage's light is red
 * plays a horn, flashes a ban icon and resets after a second. Clicking on green walks tobi to x
 * 0.58, then on the next stage to x 6.3, where walkFin stops the lights and reports success. The
 * collider is off from each click until walkEnd or the reset turns it back on.
 */
using System;
using UnityEngine;
using DG.Tweening;

public class Walking_13 : MonoBehaviour
{
    Transform tobi;
    SkeletonAnimation tobiAni;
    light Light1;
    light Light2;
    GameObject banIcon;
    ParticleSystem beam;
    private void Awake()
    {
        // The parent's children are used by index: 1 is tobi, 2 and 3 get a light each, and 4
        // holds the skeleton animated at the finish.
        Light1 = transform.parent.GetChild(2).gameObject.AddComponent<light>();
        Light2 = transform.parent.GetChild(3).gameObject.AddComponent<light>();
        tobi = transform.parent.GetChild(1);
        tobiAni = tobi.GetChild(1).GetComponent<SkeletonAnimation>();
        beam = tobi.GetChild(0).GetComponentInChildren<ParticleSystem>();
        banIcon = tobi.GetChild(3).gameObject;        
        SpineUtil.setAnimationIndex(tobiAni, 3, true);
        tobiAni.state.TimeScale = 0.68f;
        
    }
    /// <summary>
    /// Start also serves as the reset, invoked by name after a penalty, so it restores everything
    /// that a walk or penalty changes.
    /// </summary>
    void Start()
    {
        tobi.GetChild(1).gameObject.SetActive(true);
        tobi.GetChild(2).gameObject.SetActive(false);
        GetComponent<BoxCollider2D>().enabled = true;
        Light1.reset();
        Light2.reset();
        SpineUtil.setAnimationIndex(tobiAni, 3, true);
        PositionUtil.setPosition(tobi, -5.46f, 9999f, 9999f);
        beam.gameObject.SetActive(true);
        beam.Play();
        banIcon.SetActive(false);
        PositionUtil.setPosition(tobiAni.transform, -0.31f, -0.3f, 9999f);
    }
    int gameStep;
    private void OnMouseDown()
    {
        GetComponent<BoxCollider2D>().enabled = false;
        if (gameStep == 0)
        {
            if (Light1.isRed)
            {
                Light1.pauseNplay();
                Light2.pauseNplay();
                Invoke("Start",1f);
                Info.snd.addEff("car_horn");
                Info.snd.addEff("tobi_d");
                banIcon.SetActive(true);
                banIcon.GetComponent<SpriteRenderer>().material.DOColor(new Color(5, 5, 5), 0);
                banIcon.GetComponent<SpriteRenderer>().material.DOColor(new Color(1, 1, 1), 0.2f);
            }
            else
            {
                // On green, Light2 is shown red at once and both lights pause. Their restart 2.5 s
                // later also begins red (see light.reset), so the second crossing has to wait for
                // Light2 to turn green.
                beam.gameObject.SetActive(false);
                Light2.red();
                Light2.isRed = true;
                Light1.pauseNplay();
                Light2.pauseNplay();
                gameStep = 1;
                tobi.DOLocalMoveX(0.58f, 2.1f).SetEase(Ease.OutSine).OnComplete(walkEnd);
                SoundCtrlPre.tobi1_play();
                
                SpineUtil.setAnimationIndex(tobiAni, 1, true);
                Invoke("addWalk", 0.75f);
                
                foreach (ParticleSystem eff in tobi.GetComponentsInChildren<ParticleSystem>())
                {
                    eff.Play();                    
                }                
            }
        }
        else if (gameStep == 1)
        {
            

            // A red Light2 here sends gameStep back to 0, and Start puts tobi back at x -5.46, so
            // both crossings must be redone.
            if (Light2.isRed)
            {
                Light1.pauseNplay();
                Light2.pauseNplay();
                gameStep = 0;
                Invoke("Start", 1f);
                Info.snd.addEff("car_horn");
                Info.snd.addEff("tobi_d");
                banIcon.SetActive(true);
                banIcon.GetComponent<SpriteRenderer>().material.DOColor(new Color(5, 5, 5), 0);
                banIcon.GetComponent<SpriteRenderer>().material.DOColor(new Color(1, 1, 1), 0.2f);
            }
            else
            {
                // Light2 would restart at 2.5 s, but walkFin runs at 2.1 s and cancels that
                // pending restart along with Light1's cycle.
                Light2.pauseNplay();
                gameStep = 2;
                SpineUtil.setAnimationIndex(tobiAni, 1, true);
                tobi.DOLocalMoveX(6.3f, 2.1f).SetEase(Ease.OutSine).OnComplete(walkFin);
                SoundCtrlPre.tobi1_play();
                Invoke("addWalk", 0.75f);
                foreach (ParticleSystem eff in tobi.GetComponentsInChildren<ParticleSystem>())
                {
                    eff.Play();
                }
            }
        }        
    }

    void addWalk()
    {
        SpineUtil.setAnimationIndex(tobiAni, 0, true);
        tobiAni.transform.DOMoveY(-0.2f,0.15f).SetDelay(0.15f).OnComplete(addWalkend);
    }
    void addWalkend()
    {
        SpineUtil.setAnimationIndex(tobiAni, 1, true);
    }
    void walkEnd()
    {
        SpineUtil.setAnimationIndex(tobiAni, 3, true);        
        GetComponent<BoxCollider2D>().enabled = true;
        foreach (ParticleSystem eff in tobi.GetComponentsInChildren<ParticleSystem>())
        {
            eff.Stop();
        }
    }
    void walkFin()
    {
        CancelInvoke();
        Light1.fin();
        Light2.fin();

        GetComponentInParent<SoundInter>().playoversucc();
        GetComponentInParent<GameInterface>().succIntAdd();

        tobi.GetChild(1).gameObject.SetActive(false);
        tobi.GetChild(2).gameObject.SetActive(true);

        SpineUtil.setAnimationIndex(transform.parent.GetChild(4).GetComponent<SkeletonAnimation>(), 0, true);

        GetComponentInChildren<ParticleSystem>().Play();

        foreach (ParticleSystem eff in tobi.GetComponentsInChildren<ParticleSystem>())
        {
            eff.Stop();
        }
    }
}
/// <summary>
/// Shows child 0 for red and child 1 for green. addTime adds 0.02 on each 0.02 s tick and flips the
/// light whenever timeadd reaches timelimit, every 4 s by default.
/// </summary>
internal class light : MonoBehaviour
{
    public bool isRed;

    public float timeadd;
    public float timelimit = 4f;
    /// <summary>
    /// reset clears isRed and play then flips it, so a reset light always starts red. The random 0
    /// to 3 s head start means the first green comes 1 to 4 s later. Example: timeadd 2.5 flips
    /// after about 1.5 s.
    /// </summary>
    public void reset()
    {
        isRed = false;
        timeadd = UnityEngine.Random.Range(0f, 3f);
        play();
    }
    void chgSign()
    {
        Info.snd.addEff("bubble_pop_b");
        if (isRed)
        {
            isRed = false;
            green();
        }
        else
        {
            isRed = true;
            red();
        }
    }
    public void red()
    {
        transform.GetChild(1).gameObject.SetActive(false);
        transform.GetChild(0).gameObject.SetActive(true);
    }
    void green()
    {
        transform.GetChild(0).gameObject.SetActive(false);
        transform.GetChild(1).gameObject.SetActive(true);
    }
    public void play()
    {
        CancelInvoke();
        chgSign();
        InvokeRepeating("addTime", 0f, 0.02f);
    }
    public void pauseNplay()
    {
        pause();
        // A later pause or fin also cancels this scheduled reset, since both cancel every invoke.
        Invoke("reset", 2.5f);
    }
    void addTime()
    {
        timeadd += 0.02f;
        if(timelimit <= timeadd)
        {
            timeadd = 0f;
            chgSign();            
        }
    }
    public void pause()
    {
        CancelInvoke();
    }
    public void fin()
    {
        CancelInvoke();
    }
}
