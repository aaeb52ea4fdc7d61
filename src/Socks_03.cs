/*
 * Sock-pairing piece: two draggable halves each target the other, and Succ reveals a merged sock
 * at the matched half's pose. It fades the sock from overbright to normal, shrinks it away, counts
 * a success and plays a star burst there.
 */
using UnityEngine;
using DG.Tweening;
public class Socks_03 : ObjSuper {

    Transform compSock;
    ObjectDrag[] SockList = new ObjectDrag[2];

    void Start () {
        for(int i=0;i<SockList.Length;i++){
            SockList[i] = transform.GetChild(i).gameObject.AddComponent<ObjectDrag>();
        }

        compSock = transform.GetChild(2);
        compSock.gameObject.SetActive(false);

        // A zero-duration DOColor sets the tint at once, so the sock starts overbright and Succ
        // fades it to white.
        compSock.GetComponent<SpriteRenderer>().material.DOColor(new Color(5,5,5,1),0);
        SockList[0].GetComponent<ObjectDrag>().targetObject = transform.GetChild(1).GetComponent<ObjectDrag>();
        SockList[1].GetComponent<ObjectDrag>().targetObject = transform.GetChild(0).GetComponent<ObjectDrag>();

        SockList[0].GetComponent<ObjectDrag>().addMinus = -1;
    }

    public override void Open (){}
    public override void Close (){}

    public override void Succ(GameObject target){
        compSock.localEulerAngles = target.transform.localEulerAngles;
        compSock.position = target.transform.position;
        compSock.GetComponent<SpriteRenderer>().material.DOColor(new Color(1,1,1,1),0.3f).SetDelay(0.1f).OnComplete(succTitleOpen);
        // onComp unhides the sock 0.1 s later, as the colour fade begins, then shrinks it to zero.
        Invoke("onComp",0.1f);

        GetComponentInParent<GameInterface>().succIntAdd();

        // The parent's eighth child must hold the ParticleSystem.
        Transform star = transform.parent.GetChild(7);
        PositionUtil.setPosition(star, compSock.position.x, compSock.position.y);
        star.GetComponent<ParticleSystem>().Play();
    }
    void succTitleOpen(){
    }
    void onComp(){
        compSock.gameObject.SetActive(true);
        compSock.DOScale(0,0.4f).SetDelay(0.7f).SetEase(Ease.InBack);
    }
}
