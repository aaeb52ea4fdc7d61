/*
 * Moves a muffin once startWorking is called. Start freezes the muffin animation on its first
 * frame. Until the first collision, each tick turns on gravity and solid collision. After that,
 * each tick moves x by 0.04, and once x passes -1 it stops ticking, plays the animation and a pop
 * sound.
 */
using UnityEngine;
using DG.Tweening;

public class MuffinMove : MonoBehaviour {
    float addX = 0.04f;
    public float _delay;
    Animator ani;
    public int gameStep;
    private bool isColl;

    void Awake()
    {
        ani = GetComponent<Animator>();
    }

    public void startWorking()
    {
        InvokeRepeating("moveX", _delay,0.02f);
        // Clearing the delay makes any later call start at once.
        _delay = 0;
    }

	void Start () 
    {
        ani.Play("muffin", -1, 0);
        ani.speed = 0;	
	}

    void moveX()
    {
        if (isColl)
        {
            PositionUtil.addPosition(transform, addX, 9999, 9999, true);
            if (transform.localPosition.x>-1 && gameStep == 0)
            {
                gameStep++;
                CancelInvoke();
                ani.Play("muffin", -1, 0);
                ani.speed = 1;
                Info.snd.addEff("pop");
            }
            else if (transform.localPosition.x > 9.3 && gameStep == 1)
            {
                Destroy(gameObject);
            }
        }
        else
        {
            GetComponent<PolygonCollider2D>().isTrigger = false;
            GetComponent<Rigidbody2D>().gravityScale = 1f;
        }
    }

    void OnCollisionEnter2D(Collision2D coll)
    {
        isColl = true;
    }
}
