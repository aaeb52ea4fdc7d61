// The promotion page of "2_TobiLite" and its parental gate.
using UnityEngine;

public static partial class Scenes
{
    /// <summary>Builds the promotion objects under parent; returns the object that holds LinkPageMain.</summary>
    static GameObject BuildPromotion(Transform parent)
    {
        Transform page = Build.Obj("LinkPageMain", parent);
        page.Add<LinkPageMain>().xmlURL = "file:///nonexistent/AdList.xml";
        return page.gameObject;
    }
}
