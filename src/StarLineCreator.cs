/*
 * Draws a dot-to-dot line whose last Line2DRenderer point is a live end: updateDotPosition drags
 * it, nextDot pins it on a reached dot, and prevDot folds it back onto the point before it.
 */
using UnityEngine;
using DG.Tweening;
using Line2D;

public class StarLineCreator : MonoBehaviour {

    Line2DRenderer line ;

    void Awake () {
        line = GetComponent<Line2DRenderer>();
    }
    void Start () {
    }

    public void updateDotPosition(Transform dot){
        line.points[line.points.Count-1].pos = dot.position;
        line.Apply();
    }

    /// <summary>
    /// Widens the pinned segment to 1; unless isEnd, appends an anchor and a new live point, both
    /// 0.4 wide, and the live one is drawn on the next Apply.
    /// </summary>
    public void nextDot(Transform staticDot, bool isEnd=false){
        line.points[line.points.Count-1].pos = staticDot.position;
        line.points[line.points.Count-2].width = 1;
        line.points[line.points.Count-1].width = 1;
        line.Apply();
        if(!isEnd){
        line.points.Add(new Line2DPoint());
        line.points[line.points.Count-1].pos = staticDot.position;
        line.points[line.points.Count-1].width = 0.4f;
        line.Apply();
        line.points.Add(new Line2DPoint());
        line.points[line.points.Count-1].width = 0.4f;
        }
        else{
            Invoke("end",0.3f);
        }
    }
    void end(){
        gameObject.SetActive(false);
    }

    public void prevDot(){
        line.points[line.points.Count-1].pos = line.points[line.points.Count-2].pos;
        line.Apply();
    }
}
