using UnityEngine;

public class CrocoEat : MonoBehaviour
{

    SkeletonAnimation ani;
    // Use this for initialization
    void Start()
    {
        ani = GetComponent<SkeletonAnimation>();
        SpineUtil.setAnimationIndex(ani, 1, true);
    }

    // Update is called once per frame
    void Update()
    {
    }
    private void OnCollisionEnter2D(Collision2D coll)
    {
        SpineUtil.setAnimationIndex(ani, 0, false);
        SpineUtil.DelayAnimationIndex(ani, 1, 1.6f, true);
        Info.snd.addoneEff("tobi_eat_d");
    }
}
