/*
 * Jumper driven by TramButton: dummStart drops the character to local y 0, where jumpStart raises
 * the next target height while a 1 s tween climbs to the current one. Between jumps a Rigidbody
 * lets it fall, and the fourth jump ends the game. Update shifts the parent with height and
 * rescales dumm near the bottom.
 */
using UnityEngine;
using DG.Tweening;

public class TramTobi : MonoBehaviour {

    Transform dumm;

    Rigidbody rig;
    Transform BG;

    void Start () {
        dumm = transform.parent.GetChild(1);
        
        rig = gameObject.AddComponent<Rigidbody>();
        posi = 12;
        BG = transform.parent;
        starContainer = transform.parent.GetChild(6);
    }

    float posi;
    public void dummStart(){
        // The drop ends at 0.15 s, before the delayed climb starts at 0.2 s, so the two Y tweens
        // do not overlap.
        transform.DOLocalMoveY(0,0.15f).OnComplete(jumpStart);
        // The target is taken here, before jumpStart raises posi, so presses climb to 12, 22, 32
        // and 34.5; only the last skips jumpEnd and stays up.
        if(posi<33){
            transform.DOLocalMoveY(posi,1f).SetDelay(0.2f).OnComplete(jumpEnd).OnUpdate(starContaineradd);
        }else{
            transform.DOLocalMoveY(posi,1f).SetDelay(0.2f).OnUpdate(starContaineradd);
        }
        // The Rigidbody is removed so physics does not fight the tweens; jumpEnd adds it back.
        Destroy(rig);

        
        InvokeRepeating("zig", 0f,0.05f);

        transform.parent.parent.GetChild(1).GetChild(steps).gameObject.SetActive(true);
        steps++;
        if(steps==4){
            transform.parent.parent.GetChild(1).DOScale(0,0.4f).SetEase(Ease.InBack).SetDelay(1);
        }
        starContainer.gameObject.SetActive(false);
    }

    void delaySucc(){
        transform.parent.GetComponentInParent<GameInterface>().succIntAdd();
    }
    void starView(){
        starContainer.gameObject.SetActive(true);
        starContainer.GetComponentInChildren<ParticleSystem>().Play();
    }
    void starContaineradd(){
        PositionUtil.setPosition(starContainer, 0, transform.localPosition.y);

    }
    void gameEnd(){
        starContainer.GetComponentInChildren<ParticleSystem>().Stop();
        transform.GetChild(2).gameObject.SetActive(false);
        transform.GetChild(4).gameObject.SetActive(true);
        transform.parent.GetChild(2).gameObject.SetActive(false);
        Info.snd.addEff("tobi_d");

        transform.DOScale(1.3f,2).OnComplete(tobiRemove).SetDelay(0.7f);
        transform.GetChild(4).DOMoveY(2.2f,2);
    }
    void tobiRemove(){
        gameObject.SetActive(false);
    }
    int steps;
    Transform starContainer;
    void jumpEnd(){
        starContainer.GetComponentInChildren<ParticleSystem>().Stop();
        rig = gameObject.AddComponent<Rigidbody>();
        rig.freezeRotation =true;
        foreach(Transform child in transform){
            child.gameObject.SetActive(false);
        }
        transform.GetChild(3).gameObject.SetActive(true);

        Info.snd.addoneEff("falling");
    }
    void jumpStart(){
        Info.snd.addoneEff("bounce");
        foreach(Transform child in transform){
            child.gameObject.SetActive(false);
        }
        if(posi<30){

        transform.GetChild(1).gameObject.SetActive(true);
        transform.GetChild(1).GetComponent<SpriteRenderer>().material.DOColor(new Color(5,5,5,1),0);
        transform.GetChild(1).GetComponent<SpriteRenderer>().material.DOColor(new Color(1,1,1,1),0.3f);
        }else{
        transform.GetChild(2).gameObject.SetActive(true);
        transform.GetChild(2).GetComponent<SpriteRenderer>().material.DOColor(new Color(5,5,5,1),0);
        transform.GetChild(2).GetComponent<SpriteRenderer>().material.DOColor(new Color(1,1,1,1),0.3f);
        }

        // Stops the jitter that dummStart started with zig.
        CancelInvoke();
        // From 12 it goes +10 to 22 and 32, then +2.5 to 34.5 and 37; 37 passes 35 and schedules
        // gameEnd on the fourth press.
        if(posi>30){
        posi+=2.5f;
        }else{
        posi += 10;
        }
        if(posi>35){
            Invoke("gameEnd",1f);
        }
        Invoke("starView",0.15f);
        Invoke("delaySucc",1f);

        PositionUtil.setPosition(transform,0);
    }
    void zig(){
        PositionUtil.setPosition(transform,Random.Range(-0.1f,0.1f));
    }
    void Update(){
        // Above local y 0.5 the parent shifts down by the height minus 0.5; below 0.4 dumm's scale
        // follows 0.8 + y × 0.5, e.g. 0.8 at y 0 and 1.0 at y 0.4.
        if(transform.localPosition.y>0.5f){
            PositionUtil.setPosition(BG,9999,-transform.localPosition.y+0.5f);
        }
        if(transform.localPosition.y<0.4f){
            ScaleUtil.setScale(dumm,9999,0.8f+(transform.localPosition.y*0.5f));
        }
    }

}
