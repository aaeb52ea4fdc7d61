/*
 * Spawns 88 dot copies on a jittered 11 by 8 grid and passes trigger contacts from IntroDot and
 * IntroItem objects to their collBottom handlers.
 */
using System;
using UnityEngine;

public class DotPattern : MonoBehaviour
{
    public Transform dots;
    DotSap[] dotList;
    void Start()
    {
        for(int i = 0; i < 88; i++)
        {
            Transform obj = Instantiate(dots, Vector3.zero, Quaternion.identity);
            obj.parent = transform;
            // Example: i = 23 gives column 1 and row 2, so x is about -6.8 and y about 3.4 before
            // the jitter of up to 0.6 each way.
            PositionUtil.setPosition(obj, (i % 11 * 1.7f) - 8.5f + UnityEngine.Random.Range(-0.6f,0.6f), i / 11 * 1.7f + UnityEngine.Random.Range(-0.6f, 0.6f), -0.6f);
        }
    }
    void OnTriggerEnter2D(Collider2D coll)
    {
        if(coll.tag =="IntroDot")
        {
            coll.transform.GetComponent<DotSap>().collBottom();
        }
        
        if(coll.tag == "IntroItem")
        {
            coll.transform.GetComponent<ItemButt>().collBottom();
        }
    }
}
