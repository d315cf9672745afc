/*
 * Makes a treasure object that opens on collision, requests a random reward from FairyManager at
 * its position, and destroys itself one second later.
 */
using UnityEngine;
using TapOrcUtility;
using GFramework;
using UnityEngine.UI;
using DG.Tweening;

public class TreasureController : MonoBehaviour {

	public Sprite mOpenTreasureSpr;
	public Sprite mHalloweenSpr;

	float mTimer = 0;
	bool mIsHalloweenEvent = false;

	public bool IsHalloweenEvent{
		set{
			mIsHalloweenEvent = value;
			if(mIsHalloweenEvent){
				gameObject.GetComponent<SpriteRenderer>().sprite = mHalloweenSpr;
			}
		}
	}

	void Update(){
		if(mTimer>0){
			mTimer-=Time.deltaTime;
			if(mTimer<=0){
				Destroy(gameObject);
			}
		}
	}

	/// <summary>
	/// Each collision grants another reward and restarts the one-second timer.
	/// </summary>
	void OnCollisionEnter2D(Collision2D col){
		if(!mIsHalloweenEvent)
			gameObject.GetComponent<SpriteRenderer>().sprite = mOpenTreasureSpr;
		mTimer = 1f;
		SingletonMono<FairyManager>.instance.GetRandomReward(gameObject.transform.position);
	}
}
