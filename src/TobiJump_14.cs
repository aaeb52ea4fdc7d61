/*
 * Jumping game across moving boards: next() leaps the character forward, and CollchkStart then
 * either parents it to the next Board or, after the fourth jump, shows the success state. Any
 * trigger contact not tagged "jumpcoll" counts as a fall, which pauses the boards and resets after
 * 1.4 s.
 */
using UnityEngine;
using DG.Tweening;

public class TobiJump_14 : ObjSuper {

    float targetX;
    Board[] boardList;

    float dX = -3.5f;

    Transform _parent;
    public GameInterface currentGame;
    public TobiJumpColl butt;

    SkeletonAnimation tobiAni;
    SkeletonAnimation failEff;
    SkeletonAnimation bone;
    GameObject succTobi;

    void Awake(){
        _parent = transform.parent;
        tobiAni = transform.GetChild(0).GetComponent<SkeletonAnimation>();
        failEff = transform.GetChild(1).GetComponent<SkeletonAnimation>();
        bone = transform.parent.GetChild(5).GetComponent<SkeletonAnimation>();
        succTobi = transform.parent.GetChild(6).gameObject;

        // Boards are found in hierarchy order and gamestep indexes them, so at least three are
        // needed.
        boardList = transform.parent.GetComponentsInChildren<Board>();
    }
    
    void reset(){
        transform.parent = _parent;
        gamestep = 0;
        targetX = dX;
        transform.DOKill(false);
        PositionUtil.setPosition(transform,dX);
        butt.ready();
        SpineUtil.setAnimationIndex(tobiAni,3,true);
        tobiAni.state.TimeScale = 1;

        if(failEff.gameObject.activeSelf){
            SpineUtil.setAnimationIndex(failEff,0,false);
        }
    }

    void Start () {
        reset();
    }

    float targetY;

    void OnTriggerEnter2D( Collider2D coll ){
        if(coll.tag != "jumpcoll"){
            SoundCtrlPre.jumpFail();
            foreach(Board board in boardList){
                board.pause();
            }
            // Cancels a pending ready, so a fall just after landing leaves the character off the
            // board.
            CancelInvoke();

            butt.stop();

            transform.GetChild(1).gameObject.SetActive(true);
            SpineUtil.setAnimationIndex(failEff,1,false);

            tobiAni.state.TimeScale = 0;

            Invoke("reset",1.4f);
        }
    }

    /// <summary>
    /// Traced from gamestep 0, jumps one to three parent to boards 0, 1 and 2 and leave gamestep at
    /// 3, so the fourth jump lands in the success branch.
    /// </summary>
    public void CollchkStart(){ 
        if(gamestep<3){
        Invoke("ready", 0.1f);
        }else{
            currentGame.succIntAdd();
            
            gameObject.SetActive(false);
            
            succTobi.SetActive(true);
            SpineUtil.setAnimationIndex(bone,0,true);
            Info.snd.addEff("tobi_b");
            
            EffectCtrl.star2(transform.position);
        }

        if(gameObject.activeSelf){
            SpineUtil.setAnimationIndex(tobiAni,3,true);
        }
        // The collider is off during the jump and returns here, so contacts are tested only
        // between jumps.
        GetComponent<BoxCollider2D>().enabled = true;
    }
    public void next(){
        GetComponent<BoxCollider2D>().enabled = false;
        SpineUtil.setAnimationIndex(tobiAni,0,true);
        transform.parent = _parent;

        targetX = transform.position.x + 2.8f;
        targetY = transform.localPosition.y + 1.3f;

        // X runs for 0.79 s while Y rises 1.3 in 0.4 s and drops back in another 0.4 s, so both
        // end at nearly the same moment.
        transform.DOMoveX(targetX,0.79f).OnComplete(CollchkStart);
        transform.DOMoveY(targetY,0.4f).SetEase(Ease.OutCirc).OnComplete(down);
    }
    void down(){ 
        transform.DOMoveY(targetY-1.3f,0.4f).SetEase(Ease.OutCirc);
    }

    void ready(){
       
        butt.ready();
        transform.parent =boardList[gamestep].transform;
        gamestep++;

        SoundCtrlPre.succstep_play();
        EffectCtrl.shineParticle(transform.position);
        
    }
}
