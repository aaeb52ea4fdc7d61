/*
 * Spawns the DustWH prefab as a child centred on this object.
 */
using UnityEngine;

public class DustWH_Eff : MonoBehaviour
{
     Transform DustWH;

    public void effAdd() { 
        DustWH = (Transform)Instantiate(Info.DustWH);
        DustWH.parent = transform;
        DustWH.localPosition = new Vector3(0, 0, 0);
    }
}
