// Stand-in for DOTween: a fade moves an Image's alpha frame by frame.
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening {

	public delegate void TweenCallback ();

	public class Tween : MonoBehaviour {
		internal Image mTarget;
		internal float mFrom, mTo, mDuration, mElapsed;
		TweenCallback mOnComplete;

		public Tween OnComplete (TweenCallback action) {
			mOnComplete = action;
			return this;
		}

		void Update () {
			mElapsed += Time.deltaTime;
			// Alpha changes linearly here, while DOTween applies its default OutQuad ease.
			float t = mElapsed >= mDuration ? 1 : mElapsed / mDuration;
			mTarget.color = new Color { r = mTarget.color.r, g = mTarget.color.g, b = mTarget.color.b, a = mFrom + (mTo - mFrom) * t };
			if (t < 1) return;
			if (mOnComplete != null) mOnComplete();
			Destroy(gameObject);
		}
	}

	public static class ShortcutExtensions {
		public static Tween DOFade (this Image target, float endValue, float duration) {
			Tween tween = new GameObject("Tween").AddComponent<Tween>();
			tween.mTarget = target;
			tween.mFrom = target.color.a;
			tween.mTo = endValue;
			tween.mDuration = duration;
			return tween;
		}
	}
}
