/*
 * Ends the tutorial story: fades out the tutorial background, starts a new map, marks the tutorial
 * done and destroys this object.
 */
using UnityEngine;
using GFramework;
using DG.Tweening;

public class TutorialStory : MonoBehaviour {

	public void OnDoneTutorial(){
		var bgFade = SingletonMono<Gameplay>.instance.mBGFadeTutorial;
		bgFade.gameObject.SetActive(true);
		bgFade.DOFade(0,0.5f).OnComplete(() =>{DestroyBG();});
		SingletonMono<Gameplay>.instance.GoToNewMap(false);
		Singleton<SaveGameManager>.instance.mSGDoneTutorial = true;
		Destroy(gameObject);
	}

	void DestroyBG(){
		Destroy(SingletonMono<Gameplay>.instance.mBGFadeTutorial.gameObject);
	}
}
