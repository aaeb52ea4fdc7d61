/*
 * Makes each child of the first child draggable with ObjectDrag_33; next() slides that container
 * up in steps.
 */
using UnityEngine;
using DG.Tweening;

public class Snowman_Main : MonoBehaviour {

    ObjectDrag_33[] objList;
    Transform selectObject;
    /// <summary>
    /// Starts at -10, so calls move to y -10 and then y 0; after that nextY is 10 and next() does
    /// nothing.
    /// </summary>
    int nextY=-10;

    void Start () {
        selectObject = transform.GetChild(0);
        objList = new ObjectDrag_33[selectObject.childCount];
        foreach( Transform child in selectObject){
            child.gameObject.AddComponent<ObjectDrag_33>();
        }
    }
  
    public void next(){
        if(nextY<1){
            selectObject.DOKill(false);
            selectObject.DOMoveY(nextY,0.7f).SetEase(Ease.OutBack);
            nextY+=10;
        }
    }
}
