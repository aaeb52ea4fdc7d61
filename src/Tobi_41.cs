/*
 * Tap-to-jump character that slides back: each tap hops the child forward 0.45 with a tween, while
 * a fast repeating back() pulls it left 0.015 per call until x reaches -5.3. Passing x 4.6 during
 * a hop wins, which moves and enlarges the whole group. The animation Complete handler replays
 * loopIndex, which the tap and back() switch between 2 and 3.
 */
using UnityEngine;
using DG.Tweening;

public class Tobi_41 : MonoBehaviour {

    SkeletonAnimation ani;
    Transform tobi;
    bool isJumping;
    
    Transform shadow;
    void Awake(){
        ani = GetComponentInChildren<SkeletonAnimation>();
        ani.state.Complete += onComplete;

        tobi = transform.GetChild(0);
        shadow = transform.parent.GetChild(1);
    }

    int loopIndex=2;
    void onComplete(object state, int trackIndex, int loopCount){
            SpineUtil.setAnimationIndex(ani,loopIndex);
    }

    void Start () {
        SpineUtil.setAnimationIndex(ani,2);
    }

    void OnMouseDown(){
        if(!isJumping){
            Info.snd.addoneEff("tobi_c");

            isJumping=true;

            SpineUtil.setAnimationIndex(ani,0);
            loopIndex = 2;
        
            tobi.DOKill(false);
            tobi.DOMoveX(tobi.position.x+0.45f,0.3f).SetEase(Ease.InOutBack).OnUpdate(chkFinish).OnComplete(makefootsh);
            tobi.DOMoveY(tobi.position.y+0.15f,0.03f).SetEase(Ease.InBack).SetDelay(0.1f);
            CancelInvoke();
            // CancelInvoke just above ends the previous back loop and any pending calls, so each
            // tap restarts the slide 0.2 s later, and jumpEnd at 0.15 s reopens taps.
            InvokeRepeating("back",0.2f,0.004f);
            Invoke("jumpEnd",0.15f);
            Invoke("fallsnd",0.4f);

            // A shadow left from the last hop is removed; if none exists, one is made now.
            if(shadow != null){
                shadow.GetComponent<FootShadow>().remove();
                shadow =null;
                }else{
                    makefootsh();
                }
        }
    }
    void makefootsh(){
        shadow = Instantiate(Info.footShadow,tobi.position,Quaternion.identity) as Transform;
        shadow.transform.parent = transform.parent;
    }

    void chkFinish(){
        if(tobi.position.x>4.6f){
            tobi.DOKill(false);
            // isJumping stays true and CancelInvoke drops the pending jumpEnd and back, so taps
            // are ignored after the win.
            isJumping=true;
            SpineUtil.setAnimationIndex(ani,1);            
            loopIndex = 2;
            
            CancelInvoke();
            
            transform.parent.DOMove(new Vector3(-8.1f,-3),2);
            transform.parent.DOScale(1.4f,1).SetEase(Ease.OutBack);
            GetComponentInParent<GameInterface>().succIntAdd();

            SpineUtil.setAnimationIndex(transform.parent.GetChild(3).GetComponentInChildren<SkeletonAnimation>(),1,true);
            
           EffectCtrl.star2(new Vector3(transform.parent.GetChild(3).position.x,transform.parent.GetChild(3).position.y));
        }
    }
    void jumpEnd(){        
        isJumping=false;
        if(shadow!=null){
            shadow.GetComponent<FootShadow>().remove();
            shadow =null;
        }
    }
    void fallsnd(){
        Info.snd.addoneEff("falling");
    }


    void back(){
        if(tobi.position.x>-5.3f){
            // Sliding clears isJumping, so a new tap is accepted as soon as back() is running.
            isJumping=false;
            PositionUtil.addPosition(tobi, -0.015f);
            loopIndex = 3;
        }
        else{
            CancelInvoke();
            loopIndex = 2;
            SpineUtil.setAnimationIndex(ani,loopIndex);
        }
        if(shadow!=null){
            shadow.GetComponent<FootShadow>().remove();
            shadow =null;
        }
    }
}
