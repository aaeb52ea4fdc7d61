/*
 * Runs a feeding round. open shows either one food or three foods picked at random from child
 * banks, adds a FoodDrag to each, and parks the end-box items with gravity off. The public
 * handlers foodOver and foodOut change the face animation, and eatSucc swaps to an eating
 * animation and removes the eaten food from list. While food remains, the others pause for a
 * second and then resume. When the last one is eaten, the end-box physics turns on, the parent
 * scene closes, and endScene freezes the box again three seconds later.
 */
using UnityEngine;

public class FoodEat : MonoBehaviour
{
    int foodCnt;       //# of food 
    FoodDrag[] list;

    public SkeletonAnimation face;
    public SkeletonAnimation eatAni;

    public Transform faceContainer;
    public Transform endBox;
    public Transform tobiBody;

    string[] tobieat1List = { "snack_burp", "snack_fart", "snack_fire", "snack_gold", "snack_ice","snack_tougue"};
    string[] gooddogList = {"good_dog_tobi","good_dog_tobi_a", "good_dog_tobi_b"};


    int aniNum = 0;

    void Start()
    {
       
    }
    
	public void open()
    {
        eatAni.gameObject.SetActive(false);
        faceContainer.gameObject.SetActive(true);
        tobiBody.gameObject.SetActive(true);

        endBox.GetChild(0).GetChild(0).gameObject.SetActive(false);
        endBox.GetChild(1).gameObject.SetActive(true);

        // A single food is offered when RandomUtil.percent(20) is true; otherwise three are
        // offered.
        if (RandomUtil.percent(20))
        {
            foodCnt = 1;
        }
        else
        {
            foodCnt = 3;
        }

        list = new FoodDrag[foodCnt];

        // Every end-box child except sibling index 2 is moved to y -5.57 with gravity off, so each
        // of those children needs a Rigidbody2D.
        foreach (Transform tr in endBox)
        {
            if (tr.GetSiblingIndex() != 2)
            {
                PositionUtil.setPosition(tr, 9999, -5.57f, 9999, true);
                tr.GetComponent<Rigidbody2D>().gravityScale = 0;
            }
        }


        if (foodCnt == 1)
        {
            list[0] = transform.GetChild(0).gameObject.AddComponent<FoodDrag>();
            list[0].targetObject = transform;
            list[0].FoodStart();
            list[0].activeGap = 2;
        }
        else
        {
            for (int i = 0; i < 3; i++)
            {
                // Children 1 to 15 form three banks of five, and food i comes from bank i; for
                // example, i = 2 gives 0..4 + 10 + 1, which is child 11 to 15.
                int num = Random.Range(0, 5) + (i * 5) + 1;
                list[i] = transform.GetChild(num).gameObject.AddComponent<FoodDrag>();

                // The three foods line up at x = -3.5, 0 and 3.5.
                PositionUtil.setPosition(list[i].transform, (i * 3.5f) - 3.5f, -3.1f, 9999, true);

                list[i].targetObject = transform;
                list[i].FoodStart();
                list[i].activeGap = 2;
                list[i].index = num;
            }
        }
    }

    public void foodOver()
    {
        eatAni.gameObject.SetActive(false);
        faceContainer.gameObject.SetActive(true);
        tobiBody.gameObject.SetActive(true);

        if (faceContainer.gameObject.activeSelf)
        {
            SpineUtil.setAnimationIndex(face, 5, true);
        }
    }

    public void foodOut()
    {
        if (faceContainer.gameObject.activeSelf)
        {
            SpineUtil.setAnimationIndex(face, 4, true);
        }
    }

    public void eatSucc(FoodDrag obj) {

        eatAni.gameObject.SetActive(true);
        faceContainer.gameObject.SetActive(false);
        tobiBody.gameObject.SetActive(false);
      
        // Foods from the three-food path carry index num, which is at least 1, so cases 1 to 4 are
        // reachable only from the first bank. Every aniNum chosen here lies in 0 to 5 and also
        // indexes tobieat1List.
        switch (obj.index)
        {
            case 0:
                aniNum = 3;
                break;
            case 1:
                aniNum = 2;
                break;
            case 2:
                aniNum = 4;
                break;
            case 3:
                aniNum = 4;
                break;
            case 4:
                aniNum = 4;
                break;
            default:
                // Random.Range(0, 2) yields 0 or 1, and half the time the result is replaced by 5.
                aniNum = Random.Range(0, 2);

                if (RandomUtil.percent(50))
                {
                    aniNum = 5;
                }

                break;
        }

        SpineUtil.setAnimationIndex(eatAni, aniNum, false);
        Info.snd.addoneEff(tobieat1List[aniNum]);
        
        // list is reassigned without the eaten food, and reAble later resumes only what is still
        // in it.
        list = ArrUtil.remove(list, obj);



        if (list.Length != 0)
        {
            foreach (FoodDrag temp in list)
            {
                temp.pause();
            }

            // Invoke looks the method up by name, so reAble must keep that name.
            Invoke("reAble", 1);    
        }
        else
        {
            gooddogTobi();
        }       
    }

    void gooddogTobi()
    {
        // This needs at least two BoxCollider2D and two Rigidbody2D under endBox; endScene undoes
        // these same first two.
        endBox.GetComponentsInChildren<BoxCollider2D>()[0].enabled = true;
        endBox.GetComponentsInChildren<BoxCollider2D>()[1].enabled = true;
        endBox.GetComponentsInChildren<Rigidbody2D>()[0].gravityScale = 1;
        endBox.GetComponentsInChildren<Rigidbody2D>()[1].gravityScale = 1;

        GetComponentInParent<EndingSceneMain>().Close();
        Invoke("endScene", 3);
        Info.snd.addVoc(gooddogList[UnityEngine.Random.Range(0, 3)]);
    }

    public void endScene()
    {
        // The box is frozen again only if endBox is still active when the three-second Invoke
        // fires.
        if (endBox.gameObject.activeSelf)
        {
            endBox.GetComponentsInChildren<Rigidbody2D>()[0].gravityScale = 0;
            endBox.GetComponentsInChildren<Rigidbody2D>()[1].gravityScale = 0;
            endBox.GetComponentsInChildren<BoxCollider2D>()[0].enabled = false;
            endBox.GetComponentsInChildren<BoxCollider2D>()[1].enabled = false;
        }
    }

    void reAble()
    {
        foreach (FoodDrag temp in list)
        {
            temp.resume();
        }
        SpineUtil.setAnimationIndex(face, 4, true);
    }
}
