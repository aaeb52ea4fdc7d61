/*
 * Property attributes that mark serialized fields as naming a Spine slot, skin, animation, bone or
 * atlas region. The attributes only store their constructor arguments: a startsWith string and a
 * dataField string, with an extra bounding-box flag on SpineSlot. SpineBone also provides two
 * static lookups of a bone by name, one on a live renderer's skeleton and one on a data asset.
 */
using UnityEngine;
using Spine;

public class SpineSlot : PropertyAttribute {
    /// <summary>
    /// The field defaults are overwritten by the constructor, whose own defaults are empty strings
    /// and false.
    /// </summary>
    public bool containsBoundingBoxes = false;
    public string startsWith = string.Empty;
    public string dataField = string.Empty;

    public SpineSlot (string startsWith = "", string dataField = "", bool containsBoundingBoxes = false) {
        this.startsWith = startsWith;
        this.dataField = dataField;
        this.containsBoundingBoxes = containsBoundingBoxes;
    }
}

public class SpineSkin : PropertyAttribute {
    public string startsWith = string.Empty;
    public string dataField = string.Empty;

    public SpineSkin (string startsWith = "", string dataField = "") {
        this.startsWith = startsWith;
        this.dataField = dataField;

    }
}

public class SpineAnimation : PropertyAttribute {
    public string startsWith = string.Empty;
    public string dataField = string.Empty;

    public SpineAnimation (string startsWith = "", string dataField = "") {
        this.startsWith = startsWith;
        this.dataField = dataField;
    }
}

public class SpineBone : PropertyAttribute {
    public string startsWith = string.Empty;
    public string dataField = string.Empty;

    public SpineBone (string startsWith = "", string dataField = "") {
        this.startsWith = startsWith;
        this.dataField = dataField;
    }

    public static Bone GetBone (string boneName, SkeletonRenderer renderer) {
        // Returns null when the renderer has no skeleton yet; otherwise it returns whatever
        // FindBone gives for the name.
        if (renderer.skeleton == null) return null;
        return renderer.skeleton.FindBone(boneName);
    }

    public static BoneData GetBoneData (string boneName, SkeletonDataAsset skeletonDataAsset) {
        // Looks the bone up in the asset's SkeletonData rather than in a live skeleton, so no
        // renderer is needed.
        SkeletonData sd = skeletonDataAsset.GetSkeletonData(true);
        return sd.FindBone(boneName);
    }
}
/// <summary>
/// Has no fields; the attribute is only a marker.
/// </summary>
public class SpineAtlasRegion : PropertyAttribute {
}
