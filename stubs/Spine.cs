// Stand-in for the Spine runtime for Unity: no skeleton data is loaded, so every animation
// lasts one second; each animation set is logged.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Spine {

	public class AnimationState {
		public delegate void CompleteDelegate (AnimationState state, int trackIndex, int loopCount);
		public event CompleteDelegate Complete;
		string mOwner;
		Dictionary<int, Track> mTracks = new Dictionary<int, Track>();

		class Track {
			public string name;
			public bool loop;
			public float time;
			public int loops;
		}

		public AnimationState (string owner) {
			mOwner = owner;
		}

		public void SetAnimation (int trackIndex, string animationName, bool loop) {
			Debug.Log(mOwner + ": " + animationName);
			mTracks[trackIndex] = new Track { name = animationName, loop = loop };
		}

		public void ClearTrack (int trackIndex) {
			mTracks.Remove(trackIndex);
		}

		public void Update (float delta) {
			foreach (var pair in mTracks.ToList()) {
				Track track = pair.Value;
				track.time += delta;
				// Here Complete fires after each second of track time; Spine fires it at the end
				// of each play of the animation's own length.
				if (track.time >= track.loops + 1 && (track.loop || track.loops == 0)) {
					track.loops++;
					if (Complete != null) Complete(this, pair.Key, track.loops);
				}
			}
		}
	}
}

namespace Spine.Unity {

	public class SkeletonAnimation : MonoBehaviour {
		public bool loop;
		public AnimationState state;

		public string AnimationName {
			set { state.SetAnimation(0, value, loop); }
		}

		void Awake () {
			state = new AnimationState(name);
		}

		void Update () {
			state.Update(Time.deltaTime);
		}
	}

	public class SpineAnimation : Attribute {
		public SpineAnimation (string startsWith) { }
	}
}
