// Stand-in for the Spine runtime for Unity (spine-csharp and spine-unity): skeleton components, skeleton
// data and the animation state, with blank placeholder data (animation names and durations, no art).
using System;
using System.Collections.Generic;
using UnityEngine;
using Spine;

public class SkeletonDataAsset : UnityEngine.Object {
	SkeletonData data = new SkeletonData();

	// Placeholder data: one animation of 1 s per name; change a length with FindAnimation(name).Duration.
	public SkeletonDataAsset (params string[] animationNames) {
		foreach (string n in animationNames) data.Animations.Add(new Spine.Animation(n, 1));
	}

	public SkeletonData GetSkeletonData (bool quiet) {
		return data;
	}
}

public class SkeletonRenderer : MonoBehaviour {
	public SkeletonDataAsset skeletonDataAsset;
	Skeleton _skeleton;

	public Skeleton skeleton {
		get {
			if (_skeleton == null) _skeleton = new Skeleton(skeletonDataAsset.GetSkeletonData(false));
			return _skeleton;
		}
	}
}

public class SkeletonAnimation : SkeletonRenderer {
	public float timeScale = 1;
	Spine.AnimationState _state;

	public Spine.AnimationState state {
		get {
			if (_state == null) _state = new Spine.AnimationState(skeleton.data);
			return _state;
		}
	}

	void Update () {
		if (_state != null) _state.Update(Time.deltaTime * timeScale);
	}
}

public class SkeletonUtilityBone : MonoBehaviour {
	public string boneName;
}

namespace Spine.Unity {
	// The Unity components above live in the global namespace; scripts still name this namespace.
	class Placeholder { }
}

namespace Spine {
	public class ExposedList<T> {
		public T[] Items = new T[0];


		public void Add (T item) {
			Array.Resize(ref Items, Items.Length + 1);
			Items[Items.Length - 1] = item;
		}
	}

	public class Animation {
		public string name;

		public Animation (string name, float duration) {
			this.name = name;
			Duration = duration;
		}

		public float Duration { get; set; }
	}

	public class BoneData {
		public string name;

		public BoneData (string name) {
			this.name = name;
		}
	}

	public class Bone {
		public BoneData data;

		public Bone (BoneData data) {
			this.data = data;
		}
	}

	public class SkeletonData {
		public ExposedList<Animation> Animations = new ExposedList<Animation>();
		Dictionary<string, BoneData> bones = new Dictionary<string, BoneData>();

		public Animation FindAnimation (string animationName) {
			foreach (Animation a in Animations.Items) if (a.name == animationName) return a;
			return null;
		}

		// Placeholder data has no bone list: a bone exists for any name asked for.
		public BoneData FindBone (string boneName) {
			if (!bones.ContainsKey(boneName)) bones[boneName] = new BoneData(boneName);
			return bones[boneName];
		}
	}

	public class Skeleton {
		public SkeletonData data;
		Dictionary<string, Bone> bones = new Dictionary<string, Bone>();
		public Dictionary<string, string> attachments = new Dictionary<string, string>();

		public Skeleton (SkeletonData data) {
			this.data = data;
		}

		public SkeletonData Data { get { return data; } }

		public Bone FindBone (string boneName) {
			if (!bones.ContainsKey(boneName)) bones[boneName] = new Bone(data.FindBone(boneName));
			return bones[boneName];
		}

		// A null attachment hides the slot.
		public void SetAttachment (string slotName, string attachmentName) {
			attachments[slotName] = attachmentName;
		}
	}

	public class TrackEntry {
		public Animation Animation;
		public bool Loop;
		public float Delay, Time;
		internal TrackEntry next;
	}

	public class AnimationState {
		public delegate void CompleteDelegate (AnimationState state, int trackIndex, int loopCount);
		public event CompleteDelegate Complete;
		public float TimeScale = 1;
		SkeletonData data;
		List<TrackEntry> tracks = new List<TrackEntry>();

		public AnimationState (SkeletonData data) {
			this.data = data;
		}

		// Replaces the track's current animation and drops what was queued after it.
		public TrackEntry SetAnimation (int trackIndex, string animationName, bool loop) {
			TrackEntry entry = NewEntry(animationName, loop);
			while (tracks.Count <= trackIndex) tracks.Add(null);
			tracks[trackIndex] = entry;
			return entry;
		}

		// Queues after the last entry of the track: it starts delay seconds after that one started
		// (delay <= 0: at that one's end plus delay).
		public TrackEntry AddAnimation (int trackIndex, string animationName, bool loop, float delay) {
			TrackEntry last = trackIndex < tracks.Count ? tracks[trackIndex] : null;
			if (last == null) return SetAnimation(trackIndex, animationName, loop);
			TrackEntry entry = NewEntry(animationName, loop);
			while (last.next != null) last = last.next;
			last.next = entry;
			entry.Delay = delay <= 0 ? last.Animation.Duration + delay : delay;
			return entry;
		}

		public void ClearTracks () {
			tracks.Clear();
		}

		TrackEntry NewEntry (string animationName, bool loop) {
			Animation animation = data.FindAnimation(animationName);
			if (animation == null) throw new ArgumentException("Animation not found: " + animationName, "animationName");
			return new TrackEntry { Animation = animation, Loop = loop };
		}

		public void Update (float delta) {
			delta *= TimeScale;
			for (int i = 0; i < tracks.Count; i++) {
				TrackEntry current = tracks[i];
				if (current == null) continue;
				float last = current.Time, duration = current.Animation.Duration;
				current.Time += delta;
				int ends = (int)(current.Time / duration);
				if (ends > (int)(last / duration) && (current.Loop || last < duration)) {
					try {
						if (Complete != null) Complete(this, i, ends);
					} catch (Exception e) {
						Engine.Report(e);
					}
				}
				// A Complete handler may have set another animation on this track.
				if (i >= tracks.Count || tracks[i] != current) continue;
				TrackEntry next = current.next;
				if (next != null && current.Time >= next.Delay) {
					next.Time = current.Time - next.Delay;
					tracks[i] = next;
				}
			}
		}
	}
}
