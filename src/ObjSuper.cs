/*
 * Base class holding a gamestep and empty overridable Open, Close and Succ hooks.
 */
using UnityEngine;

public class ObjSuper : MonoBehaviour
{
    public int gamestep;

    public virtual void Open()
    {

    }
    public virtual void Close()
    {

    }
    public virtual void Succ(GameObject target)
    {

    }
}
