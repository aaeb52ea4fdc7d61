/*
 * Adds a Delion to every direct child and releases those seeds in batches as the game advances.
 * gamestep only rises, so a repeated or lower step number is ignored by both blow and blowEnd.
 */
using System;
using UnityEngine;
using DG.Tweening;

public class DelionFlower : MonoBehaviour
{
    Delion[] list;
    void Awake()
    {
        foreach(Transform obj in transform)
        {
            obj.gameObject.AddComponent<Delion>();
        }
        list = GetComponentsInChildren<Delion>();
    }
    void Start()
    {
        
    }

    int gamestep = 0;
    public void blow(int _gamestep)
    {
        if(gamestep < _gamestep)
        {
            SoundCtrlPre.succstep_play();
            gamestep = _gamestep;
            
            // Integer Random.Range excludes its maximum, so each new step launches 1 to 4 seeds.
            // Each launched seed is removed from list so it cannot be picked again.
            int blownum = UnityEngine.Random.Range(1, 5);
            for (int blowN = 0; blowN < blownum; blowN++)
            {
                Delion obj = list[UnityEngine.Random.Range(0,list.Length)];
                obj.Flying(UnityEngine.Random.Range(0f,0.5f));
                list = ArrUtil.remove(list, obj);
            }
        }
    }
    public void blowEnd(int _gamestep)
    {
        if(gamestep < _gamestep)
        {
            gamestep = _gamestep;
            int blownum = UnityEngine.Random.Range(1, 5);
            // Launches every seed still left in list, each with up to half a second of delay.
            for (int blowN = 0; blowN < list.Length; blowN++)
            {
                Delion obj = list[blowN];
                obj.Flying(UnityEngine.Random.Range(0f,0.5f));
            }
        }        
    }
    
    void Update()
    {

    }
}
