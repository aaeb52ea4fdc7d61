/*
 * Moves a cake sideways along belts. sceneStart starts a step that repeats every 0.02 s and, after
 * delay, turns on gravity and solid collision. Collisions with tagged belts set the horizontal
 * direction. The third belt cancels the stepping, shrinks the cake, moves it to a fixed local
 * point and destroys it.
 */
using UnityEngine;
using DG.Tweening;

public class CakeMove : MonoBehaviour {
    public float addX;
    public float gameStep;
    public float delay;

    public void sceneStart()
    {
        // move does nothing while gameStep is zero; touching belt_coll_a sets it to 1.
        InvokeRepeating("move",0.03f, 0.02f);
        Invoke("graStart", delay);
    }

    void graStart()
    {
        GetComponent<Rigidbody2D>().gravityScale = 1;
        GetComponent<PolygonCollider2D>().isTrigger = false;
    }
    void move()
    {
        if (gameStep != 0)
        {
            // Each tick shifts x by 0.4 × addX; for example, on the first belt that is 0.4 × 0.05
            // = 0.02 every 0.02 s.
            PositionUtil.addPosition(transform, addX * 0.4f, 9999, 9999,true);
        }
    }
    void OnCollisionEnter2D(Collision2D coll)
    {
        if (coll.gameObject.tag == "belt_coll_a")
        {
            gameStep = 1; 
            addX = 0.05f;
        }
        else if (coll.gameObject.tag == "belt_coll_b")
        {
            addX = -0.05f;
        }
        else if (coll.gameObject.tag == "belt_coll_c")
        {
            // Stops the repeating move, and graStart if it is still pending, so the tweens below
            // are the only thing moving the cake.
            CancelInvoke();
            addX = -0.01f;
            GetComponent<PolygonCollider2D>().enabled = false;
            transform.DOScale(0, 0.28f).SetEase(Ease.InBack);
            transform.DOLocalMove(new Vector3(0.12f, -3.1f), 0.2f).OnComplete(end);
        }
    }
    void end()
    {
        Destroy(gameObject);
    }
    void Update()
    {

    }
}
