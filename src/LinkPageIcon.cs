/*
 * Shows a rotating promotional icon. open creates one child per image name and hands each to a
 * SpriteImgLoader; loaded counts arrivals. Once every icon has arrived, rollImg shows one icon at
 * a time, flashing it bright and fading it back over 0.4 s, every 4 s. A tap opens the sub page
 * through LinkPageMain and clears the icons.
 */
using UnityEngine;
using System.Collections.Generic;
using DG.Tweening;
using Fungus;
public class LinkPageIcon : MonoBehaviour
{
    List<GameObject> icons;
    SpriteImgLoader loader;
    public GameObject IntroPage;
    void Awake()
    {
        loader= gameObject.AddComponent<SpriteImgLoader>();
        loader.isIcon=true;
        StageInteractivePosition.positionChg_TR3(this.transform, 1.08f);
    }
    /// <summary>
    /// loadCnt counts loaded icons, rollLimit is the icon count, and rollCnt is the next icon to
    /// show.
    /// </summary>
    int loadCnt;
    int rollLimit;
    int rollCnt;
    public void open(List<string> iconList)
    {
        this.close(); 
        loadCnt = 0;
        rollLimit = iconList.Count;
        rollCnt = 0;
        for (int i = 0; i < iconList.Count; i++)
        {
            GameObject obj = new GameObject();
            icons.Add(obj);
            obj.transform.parent = this.transform;
            PositionUtil.setPosition(obj.transform, 0, 0, 0, true);
            loader.loadGameObject(iconList[i], obj);
            
        }
    }
    private void close()
    { 
        // The collider stays off until loaded runs, so an empty or still-loading icon cannot be
        // tapped.
        GetComponent<BoxCollider>().enabled = false;
       icons=new List<GameObject>();
       foreach (Transform item in this.transform)
        { 
            Destroy(item.gameObject);
        }
       foreach (var item in icons)
       {
           item.transform.DOKill();
       } 
        CancelInvoke();
    }
   
    public void loaded(GameObject target)
    { 
        loadCnt++;
        target.GetComponent<Renderer>().sortingLayerName = "Link";
        // Enabled as soon as the first icon arrives, before the roll starts.
        GetComponent<BoxCollider>().enabled = true;
        if (icons.Count == loadCnt)
        {
            foreach (var item in icons)
            {
                item.GetComponent<SpriteRenderer>().enabled = false;
            }
            rollImg();
        
        }
         
    }
    private void rollImg()
    {
        // Wraps the index; with 3 icons, the sequence is 0, 1, 2, 0.
        rollCnt = rollCnt % rollLimit;
        foreach (var item in icons)
        {
            item.GetComponent<SpriteRenderer>().enabled = false;
        } 
        SpriteRenderer roll=icons[rollCnt].GetComponent<SpriteRenderer>();
        roll.enabled = true;

        // Components above 1 start the icon overbright before it tweens back to white.
        roll.material.color = new Color(5,5,5);
       roll.material.DOColor(new Color(1, 1, 1), 0.4f);
        
        // Reschedules itself; CancelInvoke in close is what stops the cycle.
        Invoke("rollImg", 4f);
        rollCnt++;
    }
    void OnMouseDown()
    {
        Info.snd.addEff("bubble_a");
        GetComponentInParent<LinkPageMain>().subOpen();
        IntroPage.SetActive(false);
        close();
    }
}
