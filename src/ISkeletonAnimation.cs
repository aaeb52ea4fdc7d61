/*
 * Contract for a component that exposes a Spine Skeleton, a LateUpdate step and three bone-update
 * events typed by UpdateBonesDelegate.
 */
using UnityEngine;
using Spine;

public interface ISkeletonAnimation {
	event UpdateBonesDelegate UpdateLocal;
	event UpdateBonesDelegate UpdateWorld;
	event UpdateBonesDelegate UpdateComplete;

	void LateUpdate();
	Skeleton Skeleton { get; }
}

public delegate void UpdateBonesDelegate (SkeletonRenderer skeletonRenderer);
