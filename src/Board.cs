/*
 * Moves the object up and down every frame at a speed chosen randomly for each instance. The
 * direction reverses once y reaches minLimit or maxLimit. pause stops the movement, and a call to
 * play scheduled two seconds later restarts it.
 */
using UnityEngine;

public class Board : MonoBehaviour {
    public float minLimit;
    public float maxLimit;
    public float speed = 0.015f;
    bool isPlay = true;
	
	void Start () 
    {
        // Random.Range(float,float) picks a value between 0.002 and the inspector speed, so each
        // board moves at its own rate.
        speed = Random.Range(0.002f, speed);
	}

    public void pause()
    {
        isPlay = false;
        Invoke("play",2);
    }

    public void play()
    {
        isPlay = true;
    }

	void Update () 
    {
        if (isPlay)
        {
            if (transform.position.y <= minLimit || transform.position.y >= maxLimit)
            {
                // Flipping the sign and then stepping once here, before the regular step, moves
                // the object back toward the range on the same frame.
                speed = -speed;
                PositionUtil.addPosition(transform, 9999, speed, 9999, true);
            }
            PositionUtil.addPosition(transform,9999,speed,9999,true);
        }
	}
}
