/*
 * Runs an ice-cream stacking round. Start adds and configures an ObjectDrag_17, then spawns the
 * first scoop. ObjectStart creates a random prefab from Info, chosen by gamestep, at a random x
 * near the top and makes it the drag target. Each Succ shows the next child of parent child 1,
 * advances gamestep, spawns another scoop after 1 s while gamestep is below SuccIndex, raises the
 * collider by one stack step, reports success and plays stars.
 */
using UnityEngine;
using DG.Tweening;

public class IceCream_17 : ObjSuper {
    public ObjectDrag_17 objDrag;

	void Start () 
    {
        objDrag = gameObject.AddComponent<ObjectDrag_17>();
        objDrag.layerIndexLimit = 9;
        objDrag.endLine = -1.4f;
        objDrag.activeGap = 5;
        objDrag.tempPositionAdd = 1.2f;
        ObjectStart();
	}

    void ObjectStart()
    {
        Transform obj = null;

        // Every gamestep except 2 falls into the default branch with four prefabs; step 2 chooses
        // between two others.
        switch (gamestep)
        {
            default:
                // The range 0 to 0.8 is split into four bands of 0.2, so icecream0–3 are equally
                // likely; for example, 0.45 selects icecream2.
                float rand = Random.Range(0, 0.8f);
                if (rand<0.2f)
                {
                    obj = Instantiate(Info.icecream0, transform.position, Quaternion.identity) as Transform;
                }
                else if (rand<0.4f)
                {
                    obj = Instantiate(Info.icecream1, transform.position, Quaternion.identity) as Transform;
                }
                else if (rand < 0.6f)
                {
                    obj = Instantiate(Info.icecream2, transform.position, Quaternion.identity) as Transform;
                }
                else if (rand < 0.8f)
                {
                    obj = Instantiate(Info.icecream3, transform.position, Quaternion.identity) as Transform;
                }
                break;
            case 2:
                float rand2 = Random.Range(0f,1f);
                if (rand2<0.5f)
                {
                    obj = Instantiate(Info.icecream4, transform.position, Quaternion.identity) as Transform;
                }
                else
                {
                    obj = Instantiate(Info.icecream5, transform.position, Quaternion.identity) as Transform;
                }

                break;
        }

        // The scoop joins this object's parent, then is placed at a random x between -6 and 6 at y
        // 6.5.
        obj.parent = transform.parent;
        PositionUtil.setPosition(obj, Random.Range(-6f, 6f), 6.5f, 9999f, true);
        objDrag.targetObject = obj;
    }

    public override void Succ(GameObject target)
    {        
        // Reads gamestep before it is incremented, so steps 0, 1 and 2 turn on children 0, 1 and
        // 2.
        transform.parent.GetChild(1).GetChild(gamestep).gameObject.SetActive(true);
        if (gamestep == 2)
        {
            // After the step-2 success, the whole group shrinks away after a 0.3 s delay.
            transform.parent.GetChild(1).DOScale(0, 0.4f).SetEase(Ease.InBack).SetDelay(0.3f);
        }
        
        gamestep++;
        // With SuccIndex 3, a new scoop spawns only after steps 0 and 1.
        if (gamestep<GetComponentInParent<GameInterface>().SuccIndex)
        {
            Invoke("ObjectStart", 1);
        }

        // The offset rises by tempPositionAdd for each step, e.g. 2 × 1.2 = 2.4 after two scoops.
        GetComponent<PolygonCollider2D>().offset = new Vector2(0, gamestep * objDrag.tempPositionAdd);
        GetComponentInParent<GameInterface>().succIntAdd();
        EffectCtrl.star2(new Vector3(transform.GetChild(0).position.x,transform.GetChild(0).position.y));
    }
}
