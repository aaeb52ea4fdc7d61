using UnityEngine;
/**
 * subPage,Link에 사용되는 Back키 hole
*/
public class BackInterSuper : MonoBehaviour
{
    public BackInterSuper()
    {
    }
    /// <summary>
    /// Does nothing here. Subclasses override it to handle the Escape key.
    /// </summary>
    public virtual void back()
    {
       
    }
}
