/*
 * Helpers that play a SkeletonAnimation's animations by their position in the skeleton data rather
 * than by name, always on track 0.
 */
using UnityEngine;
using Spine;
using Spine.Unity;

public static class SpineUtil {
	public static string getName(SkeletonAnimation ani, int index=99){
		// index must fall within the animation list; the default of 99 needs at least 100 entries.
		return ani.skeleton.data.Animations.Items[index].name;
	}

	public static void setAnimationIndex(this SkeletonAnimation ani, int index, bool loop = true){
		ani.state.SetAnimation(0, getName(ani, index), loop);
	}

	public static void DelayAnimationIndex(this SkeletonAnimation ani, int index, float _delay, bool loop = false){
		// Queues the animation after the current one with the given delay instead of replacing it.
		ani.state.AddAnimation(0, getName(ani, index), loop, _delay);
	}

	public static string[] getNameList(SkeletonAnimation ani){
		string[] _nameList = new string[ani.skeleton.data.Animations.Items.Length];
		for(int i=0; i<_nameList.Length; i++){
			_nameList[i] = ani.skeleton.data.Animations.Items[i].name;
		}
		return _nameList;
	}

	public static void onceNloop(SkeletonAnimation ani, int index, bool loop = true){
		ani.state.SetAnimation(0, getName(ani, index), loop);
	}
}
