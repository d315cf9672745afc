/*
 * Loops idle on the Spine skeleton and plays a one-shot hurt animation on each left click. When
 * track 0 reports completion, it returns to looping idle.
 */
using UnityEngine;
using Spine;
using Spine.Unity;

public class TestEnemy : MonoBehaviour 
{
	private SkeletonAnimation mSkeletonAnimation;

	[SpineAnimation("idle")]
	private string mIdleAnimation = "idle";

	
	void Awake()
	{
		mSkeletonAnimation = gameObject.GetComponent<SkeletonAnimation>();
	}

	// Use this for initialization
	void Start () 
	{
		mSkeletonAnimation.state.SetAnimation(0, mIdleAnimation, true);
	}

	void OnDoneHurtAnimation(Spine.AnimationState state, int trackIndex, int loopCount)
	{
		mSkeletonAnimation.state.SetAnimation(0, mIdleAnimation, true);
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (Input.GetMouseButtonDown(0)) 
		{
			mSkeletonAnimation.state.SetAnimation(0, "hurt", false);
			// Removing before adding keeps a single subscription, however many clicks occur.
			mSkeletonAnimation.state.Complete -= OnDoneHurtAnimation;
			mSkeletonAnimation.state.Complete += OnDoneHurtAnimation;
		}


	}
}
