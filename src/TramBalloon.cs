/*
 * Colours each child balloon skeleton by its sibling index: four slots get a letter plus colour
 * suffix, e.g. index 2 sets "balloon_ad" to "d_orange". The index must stay below 7.
 */
using UnityEngine;
using DG.Tweening;

public class TramBalloon : MonoBehaviour {

    string[] collist0 = {"balloon_i","balloon_ae","balloon_ad","balloon_ac"};
    string[] collist1 = {"a","e","d","c"};
    string[] collist2 = {"_emerald","_green","_orange","_purple","_red","_sky","_violet"};

    void Start () {
	        foreach(SkeletonAnimation balloon in GetComponentsInChildren<SkeletonAnimation>()){

                    for(int n=0;n<4;n++){
                           balloon.skeleton.SetAttachment(collist0[n],collist1[n]+collist2[balloon.transform.GetSiblingIndex()]);
            }
        }
	}
}
