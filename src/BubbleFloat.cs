/*
 * Makes a bubble drift at a random size and rise rate, using a negative gravity scale on its
 * Rigidbody2D. It is moved back to a random x between -7 and 7 and a y between -6.5 and -4.5
 * whenever it enters a trigger tagged collL. pop() zeroes its gravity and removes its collider and
 * this script, so it is no longer recycled.
 */
using System;
using UnityEngine;

public class BubbleFloat : MonoBehaviour
{

    void Start()
    {

        resetPosi();
    }

    void resetPosi()
    {
        float sizenum = UnityEngine.Random.Range(0.7f, 1.2f);
        transform.localScale = new Vector3(sizenum, sizenum, 1f);
        GetComponent<Rigidbody2D>().gravityScale = UnityEngine.Random.Range(-0.01f,-0.2f);
        PositionUtil.setPosition(transform, UnityEngine.Random.Range(-7f, 7f), -4.5f - UnityEngine.Random.Range(0f, 2f), 9999f);
        
    }
    void OnTriggerEnter2D(Collider2D coll)
    {
        if(coll.tag == "collL")
        {
            resetPosi();
        }
    }
    void OnCollisionEnter2D(Collision2D coll)
    {
        GetComponent<Rigidbody2D>().gravityScale = UnityEngine.Random.Range(-0.01f, -0.2f);
    }
    public void pop()
    {
        GetComponent<Rigidbody2D>().gravityScale = 0f;
        Destroy(GetComponent<PolygonCollider2D>());
        Destroy(this);
    }
}
