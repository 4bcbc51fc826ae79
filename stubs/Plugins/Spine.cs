// Stand-in for the Spine runtime (spine-unity): animation tracks that advance with time and end, bones by name; no skeleton data, no rendering.
using System.Collections.Generic;
using UnityEngine;

public class SkeletonRenderer : MonoBehaviour
{
	public Spine.Skeleton skeleton = new Spine.Skeleton();
}

public delegate void UpdateBonesDelegate(SkeletonAnimation skeletonAnimation);

public class SkeletonAnimation : SkeletonRenderer
{
	// Without skeleton data every animation lasts one second.
	internal const float DefaultDuration = 1f;

	public bool loop;
	public float timeScale = 1f;
	public Spine.AnimationState state = new Spine.AnimationState();

	// Raised each frame after the tracks have advanced.
	public event UpdateBonesDelegate UpdateLocal;

	internal readonly List<SkeletonUtilityConstraint> constraints = new List<SkeletonUtilityConstraint>();
	string startingAnimation;
	bool initialised;

	// The animation on track 0 (null when the track is empty). Setting it starts that animation on track 0, looping per loop,
	// unless it is already the one playing; null or "" empties the track. Set before Awake (as the inspector does) it starts at Awake.
	public string AnimationName
	{
		get
		{
			if (!initialised)
			{
				return startingAnimation;
			}
			Spine.TrackEntry entry = state.GetCurrent(0);
			return entry == null ? null : entry.animation.name;
		}
		set
		{
			startingAnimation = value;
			if (!initialised)
			{
				return;
			}
			if (value == AnimationName)
			{
				return;
			}
			if (string.IsNullOrEmpty(value))
			{
				state.ClearTrack(0);
			}
			else
			{
				state.SetAnimation(0, value, loop);
			}
		}
	}

	void Awake()
	{
		initialised = true;
		if (state.GetCurrent(0) == null && !string.IsNullOrEmpty(startingAnimation))
		{
			state.SetAnimation(0, startingAnimation, loop);
		}
	}

	void Update()
	{
		state.Update(Time.deltaTime * timeScale);
		if (UpdateLocal != null)
		{
			UpdateLocal(this);
		}
		foreach (SkeletonUtilityConstraint constraint in constraints.ToArray())
		{
			constraint.DoUpdate();
		}
	}
}

// A script that adjusts bones each frame: while enabled, the SkeletonAnimation on its GameObject or a parent calls DoUpdate after its UpdateLocal.
public abstract class SkeletonUtilityConstraint : MonoBehaviour
{
	SkeletonAnimation owner;

	protected virtual void OnEnable()
	{
		for (Transform t = transform; t != null && owner == null; t = t.parent)
		{
			owner = t.GetComponent<SkeletonAnimation>();
		}
		if (owner != null)
		{
			owner.constraints.Add(this);
		}
	}

	protected virtual void OnDisable()
	{
		if (owner != null)
		{
			owner.constraints.Remove(this);
			owner = null;
		}
	}

	public abstract void DoUpdate();
}

namespace Spine
{
	public class Animation
	{
		public readonly string name;
		internal readonly float duration;

		internal Animation(string name, float duration)
		{
			this.name = name;
			this.duration = duration;
		}

		public string Name
		{
			get { return name; }
		}
	}

	public class TrackEntry
	{
		public Animation animation;
		public float time;
		public float endTime;
		public float timeScale = 1f;
		public bool loop;
		internal float delay;
		internal TrackEntry next;
	}

	// Tracks of animations. Each frame a track's entry moves on by delta * its timeScale. An entry that reaches its endTime
	// hands over to the entry queued after it (once its delay has also passed); a non-looping one with nothing queued empties
	// the track, a looping one plays on.
	public class AnimationState
	{
		readonly List<TrackEntry> tracks = new List<TrackEntry>();

		public TrackEntry GetCurrent(int trackIndex)
		{
			return trackIndex < tracks.Count ? tracks[trackIndex] : null;
		}

		// Plays at once, dropping what was playing or queued on that track.
		public TrackEntry SetAnimation(int trackIndex, string animationName, bool loop)
		{
			TrackEntry entry = NewEntry(animationName, loop, 0f);
			SetCurrent(trackIndex, entry);
			return entry;
		}

		// Queues after the last entry of the track: it starts delay seconds after that one ends; at once on an empty track.
		public TrackEntry AddAnimation(int trackIndex, string animationName, bool loop, float delay)
		{
			TrackEntry entry = NewEntry(animationName, loop, delay);
			TrackEntry last = GetCurrent(trackIndex);
			if (last == null)
			{
				SetCurrent(trackIndex, entry);
				return entry;
			}
			while (last.next != null)
			{
				last = last.next;
			}
			last.next = entry;
			return entry;
		}

		internal void ClearTrack(int trackIndex)
		{
			SetCurrent(trackIndex, null);
		}

		internal void Update(float delta)
		{
			for (int i = 0; i < tracks.Count; i++)
			{
				TrackEntry entry = tracks[i];
				if (entry == null)
				{
					continue;
				}
				entry.time += delta * entry.timeScale;
				if (entry.next != null)
				{
					if (entry.time >= entry.endTime + entry.next.delay)
					{
						tracks[i] = entry.next;
					}
				}
				else if (!entry.loop && entry.time >= entry.endTime)
				{
					tracks[i] = null;
				}
			}
		}

		static TrackEntry NewEntry(string animationName, bool loop, float delay)
		{
			TrackEntry entry = new TrackEntry();
			entry.animation = new Animation(animationName, SkeletonAnimation.DefaultDuration);
			entry.endTime = entry.animation.duration;
			entry.loop = loop;
			entry.delay = delay;
			return entry;
		}

		void SetCurrent(int trackIndex, TrackEntry entry)
		{
			while (tracks.Count <= trackIndex)
			{
				tracks.Add(null);
			}
			tracks[trackIndex] = entry;
		}
	}

	public class Skeleton
	{
		readonly Dictionary<string, Bone> bones = new Dictionary<string, Bone>();

		// There is no skeleton data: a bone is made the first time its name is asked for.
		public Bone FindBone(string boneName)
		{
			Bone bone;
			if (!bones.TryGetValue(boneName, out bone))
			{
				bone = new Bone();
				bones[boneName] = bone;
			}
			return bone;
		}
	}

	public class Bone
	{
		public float Y { get; set; }
	}
}
