/*
 * Tooth that fades as it is brushed: each clearDown call adds 0.07 to a timer, and every full
 * timeLimit advances a step and dims the sprite. The final step counts a success, hands the tooth
 * to ToothBrushing and destroys it.
 */
using UnityEngine;
using DG.Tweening;

public class Teeth_23 : ObjSuper {

    public int currentStep;
    public float time;
    public int gameStep = 4;
    public float timeLimit = 2;
    
	public virtual void clearDown () {
        time+= 0.07f;
        // With timeLimit 2, a step needs 29 calls (29 × 0.07 = 2.03); steps 1 to 3 fade the sprite
        // to alpha 0.9, 0.8 and 0.7.
        if(time>=timeLimit){
            currentStep++;
            time = 0;

            if(currentStep == gameStep){
                GetComponentInChildren<SpriteRenderer>().material.DOKill(false);
                GetComponentInChildren<SpriteRenderer>().material.DOFade(0,0.1f);

                GetComponentInParent<GameInterface>().succIntAdd();

                transform.parent.GetComponentInChildren<ToothBrushing>().clearTooth(transform);
                if(transform.GetComponentInParent<GameInterface>().currentSuccInt==transform.GetComponentInParent<GameInterface>().SuccIndex){
                    Info.snd.addEff("bubble_c");
                }
                Destroy(gameObject);
            }
            else{
                GetComponentInChildren<SpriteRenderer>().material.DOKill(false);
                GetComponentInChildren<SpriteRenderer>().material.DOFade(1-(currentStep*0.1f),0.1f);
            }
        }
    }

    void OnCollisionEnter2D(Collision2D collision) {
        transform.parent.GetComponentInChildren<ToothBrushing>().addBubb();
    }
}
