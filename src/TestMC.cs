/*
 * Loops idle on the Spine skeleton. On each left click it replaces track 0 with the next of six
 * attack animations, played once, and sets idle when that attack completes.
 */
using UnityEngine;
using Spine;
using Spine.Unity;

public class TestMC : MonoBehaviour 
{
	private SkeletonAnimation mSkeletonAnimation;
	private int mHitCounter = 0;
	
	[SpineAnimation("idle")]
	private string mIdleAnimation = "idle";

	
	void Awake()
	{
		mSkeletonAnimation = gameObject.GetComponent<SkeletonAnimation>();
	}
	
	// Use this for initialization
	void Start () 
	{
		mSkeletonAnimation.loop = true;
		mSkeletonAnimation.AnimationName = mIdleAnimation;
	}
	
	void OnDoneAttackAnimation(Spine.AnimationState state, int trackIndex, int loopCount)
	{
		// Unlike Start, idle is set here without looping.
		mSkeletonAnimation.state.SetAnimation(0, "idle", false);
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (Input.GetMouseButtonDown(0)) 
		{
			// The counter runs from 0 to 5 and the name adds 1, so successive clicks play attack_2
			// to attack_6, then attack_1, attack_2 and so on.
			mHitCounter = (mHitCounter + 1)%6;
			mSkeletonAnimation.state.ClearTrack(0);
			mSkeletonAnimation.state.SetAnimation(0, "attack_"+(mHitCounter+1).ToString(), false);
			// Removing before adding keeps one completion handler, however many clicks occur.
			mSkeletonAnimation.state.Complete -= OnDoneAttackAnimation;
			mSkeletonAnimation.state.Complete += OnDoneAttackAnimation;
		}
	}
}
