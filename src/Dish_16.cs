/*
 * Runs a stacking round: each step spawns one piece above the view and makes it the drag target.
 * Succ then reveals the matching layer in the built stack, advances gamestep and schedules the
 * next piece until SuccIndex is reached. Step 0 and step 6 use fixed prefabs, while other steps
 * draw from the middle prefabs still listed in list.
 */
using UnityEngine;
using DG.Tweening;

public class Dish_16 : ObjSuper
{
    public ObjectDrag_17 objDrag;
    /// <summary>
    /// Indices of the middle prefabs still available to the default branch.
    /// </summary>
    int[] list = new int[5] { 0, 1, 2, 3, 4 };
    void Start()
    {
        objDrag = gameObject.AddComponent<ObjectDrag_17>();

        ObjectStart();

    }

    void ObjectStart()
    {

        Transform instant = null;

        switch (gamestep)
        {
            case 0:
                instant = (Transform)Instantiate(Info.sandwich0, transform.position, Quaternion.identity);
                break;
            case 6:
                instant = (Transform)Instantiate(Info.sandwich6, transform.position, Quaternion.identity);
                break;
            default:
                int index = Random.Range(0, list.Length);
                switch (list[index])
                {
                    case 0:
                        instant = (Transform)Instantiate(Info.sandwich1, transform.position, Quaternion.identity);
                        break;
                    case 1:
                        instant = (Transform)Instantiate(Info.sandwich2, transform.position, Quaternion.identity);
                        break;
                    case 2:
                        instant = (Transform)Instantiate(Info.sandwich3, transform.position, Quaternion.identity);
                        break;
                    case 3:
                        instant = (Transform)Instantiate(Info.sandwich4, transform.position, Quaternion.identity);
                        break;
                    case 4:
                        instant = (Transform)Instantiate(Info.sandwich5, transform.position, Quaternion.identity);
                        break;
                }
                // The returned array replaces list, so the next draw uses whatever ArrUtil.remove
                // gives back for the chosen value.
                list = ArrUtil.remove(list, list[index]);

                break;
        }

        instant.parent = transform.parent;
        PositionUtil.setPosition(instant, Random.Range(-6f, 6f), 6.5f);
        objDrag.targetObject = instant;

    }
    public override void Succ(GameObject target)
    {

        transform.parent.GetChild(1).GetChild(gamestep).gameObject.SetActive(true);
        if (gamestep == 6)
        {
            // At step 6 the whole built stack shrinks away after its layer appears.
            transform.parent.GetChild(1).DOScale(0, 0.4f).SetEase(Ease.InBack).SetDelay(0.3f);
        }
        gamestep++;
        if (gamestep < GetComponentInParent<GameInterface>().SuccIndex)
        {
            Invoke("ObjectStart", 1f);
        }

        // Moves the drop collider up with the stack, e.g. gamestep 3 and tempPositionAdd 1.2 give
        // a 3.6 offset.
        if (objDrag.tempPositionAdd > 1)
        {
            GetComponent<PolygonCollider2D>().offset = new Vector2(0f, gamestep * objDrag.tempPositionAdd);
        }

        GetComponentInParent<GameInterface>().succIntAdd();
        EffectCtrl.star2(new Vector3(transform.GetChild(0).position.x, transform.GetChild(0).position.y));
    }

}
