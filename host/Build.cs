// Small helpers for the scene builders: objects, children by index path, blank placeholder art.
using System.Linq;
using Spine;
using UnityEngine;

public static class Build
{
    static readonly Texture2D blank = new Texture2D(100, 100) { name = "blank" };

    /// <summary>A new object under parent (a root when parent is null) at local x, y.</summary>
    public static Transform Obj(string name, Transform parent = null, float x = 0, float y = 0)
    {
        Transform t = new GameObject(name).transform;
        if (parent != null) t.SetParent(parent, false);
        t.localPosition = new Vector3(x, y, 0);
        return t;
    }

    /// <summary>The child at an index path such as "4/0/0", made (with placeholder siblings) where missing.</summary>
    public static Transform Node(Transform root, string path, string name = null)
    {
        Transform t = root;
        foreach (string part in path.Split('/'))
        {
            int i = int.Parse(part);
            while (t.childCount <= i) Obj(t.name + "_" + t.childCount, t);
            t = t.GetChild(i);
        }
        if (name != null) t.name = name;
        return t;
    }
    public static Transform At(this Transform t, float x, float y) { t.localPosition = new Vector3(x, y, t.localPosition.z); return t; }

    public static T Add<T>(this Transform t) where T : Component { return t.gameObject.AddComponent<T>(); }

    /// <summary>A blank 100x100 px sprite (1x1 unit).</summary>
    public static SpriteRenderer Sprite(this Transform t)
    {
        SpriteRenderer r = t.GetComponent<SpriteRenderer>() ?? t.Add<SpriteRenderer>();
        r.sprite = UnityEngine.Sprite.Create(blank, new Rect(0, 0, 100, 100), new Vector2(0.5f, 0.5f));
        return r;
    }
    /// <summary>A tappable box collider of w x h units.</summary>
    public static BoxCollider2D Box(this Transform t, float w = 1, float h = 1)
    {
        BoxCollider2D b = t.Add<BoxCollider2D>();
        b.size = new Vector2(w, h);
        return b;
    }
    public static CircleCollider2D Circle(this Transform t, float r = 0.5f)
    {
        CircleCollider2D c = t.Add<CircleCollider2D>();
        c.radius = r;
        return c;
    }
    /// <summary>A skeleton with placeholder animations: the given names, or anim0..anim(n-1).</summary>
    public static SkeletonAnimation Skel(this Transform t, int count, params string[] names)
    {
        SkeletonAnimation s = t.Add<SkeletonAnimation>();
        s.skeletonDataAsset = new SkeletonDataAsset(names.Concat(Enumerable.Range(names.Length, System.Math.Max(0, count - names.Length)).Select(i => "anim" + i)).ToArray());
        return s;
    }
    /// <summary>Takes a root out of the scene: a prefab that gets no messages.</summary>
    public static Transform Prefab(this Transform t) { return Engine.Prefab(t); }
}
