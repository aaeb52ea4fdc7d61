/*
 * Sets up a gear puzzle. Awake hides the first child of every gear, then picks one target from
 * children 0–5, one from 6–8 and one from 9–11. It hides each target's sprite at half alpha, shows
 * the target's first child, and binds an ObjectDrag_54 on parent children 1–3 to the three
 * targets. addGear counts placements. On the third it starts a looping sound, the end animation
 * and every CakeMove under cake_croco, then disables itself. OnDestroy stops the loop.
 */
using UnityEngine;
using DG.Tweening;


public class Gear_54 : MonoBehaviour {
    Transform targetGear1;
    Transform targetGear2;
    Transform targetGear3;
    int gearInt;
    Transform[] list=new Transform[3];

    void Awake()
    {
        foreach (Transform child in transform)
        {
            child.GetChild(0).gameObject.SetActive(false);
        }

        // The max of Random.Range(int,int) is exclusive, so Range(0,6) gives 0–5; adding 6 or 9 to
        // Range(0,3) gives 6–8 or 9–11.
        list[0] = targetGear1 = transform.GetChild(Random.Range(0,6));
        list[1] = targetGear2 = transform.GetChild(Random.Range(0,3) + 6);
        list[2] = targetGear3 = transform.GetChild(Random.Range(0,3) + 9);

        foreach (Transform target in list)
        {
            target.GetComponent<SpriteRenderer>().material.DOKill(false);
            target.GetComponent<SpriteRenderer>().material.DOFade(0.5f, 0);
            target.GetComponent<SpriteRenderer>().enabled = false;
            target.GetChild(0).gameObject.SetActive(true);
        }

        for (int i = 0; i < 3; i++)
        {
            // Drag object i+1 is bound to list[i], so the order of the parent's children must line
            // up with the three gear groups.
            GameObject obj = transform.parent.GetChild(i + 1).gameObject;
            obj.AddComponent<ObjectDrag_54>();
            obj.GetComponent<ObjectDrag_54>().targetObject = list[i];
        }
    }

    public void addGear()
    {
        GetComponentInParent<GameInterface>().succIntAdd();
        gearInt++;

        // Three placements, one for each target gear, start the ending.
        if (gearInt == 3)
        {
            Info.snd.addloopEff("wheel_a");
            GetComponent<GearEndAnimation>().playEndScene();

            foreach (CakeMove target in  GameObject.Find("cake_croco").GetComponentsInChildren<CakeMove>())
            {
                target.sceneStart();
            }
            enabled = false;
        }

    }

    void OnDestroy()
    {
        Info.snd.stoploopEff();
    }
}
