// Stand-in for the Giftiz SDK: no partner app is opened; a click is logged and clears the badge.
using UnityEngine;

public static class GiftizBinding {
	public enum GiftizButtonState { GiftizButtonInvisible, GiftizButtonNaked, GiftizButtonBadge, GiftizButtonWarning }

	public static GiftizButtonState giftizButtonState = GiftizButtonState.GiftizButtonBadge;

	public static void buttonClicked () {
		Debug.Log("Giftiz opened");
		if (giftizButtonState == GiftizButtonState.GiftizButtonBadge || giftizButtonState == GiftizButtonState.GiftizButtonWarning)
			giftizButtonState = GiftizButtonState.GiftizButtonNaked;
	}
}
