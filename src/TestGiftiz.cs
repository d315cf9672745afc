/*
 * Drives a button for GiftizBinding. ClickButtonGift forwards clicks to it, and while
 * CanvasManager's isShowUpdateGiftiz is true, OnGUI sets the button background to the sprite for
 * GiftizBinding's current button state.
 */
using UnityEngine;
using UnityEngine.UI;
using GFramework;

public class TestGiftiz : MonoBehaviour {

	public GameObject buttonGiftiz;
	public Image BgButton;

	public Sprite m_textureInvisible;
    public Sprite m_textureNaked;
    public Sprite m_textureBadge;
    public Sprite m_textureWarning;

	// Use this for initialization
	void Start () {
	
	}
	
	public void OnGUI() 
    {
		// OnGUI can run several times per frame, so the sprite is reassigned on every GUI event
		// while the flag holds.
		if(SingletonMono<CanvasManager>.instance.isShowUpdateGiftiz == true)
		{
        	BgButton.sprite = GetGiftizButtonTexture();
		}
    }

    public void ClickButtonGift() 
    {
       
        GiftizBinding.buttonClicked();
    }

    public Sprite GetGiftizButtonTexture() 
    {
        Sprite tex = null;

        // A state with no case leaves tex null, and the background sprite is then set to null.
        switch (GiftizBinding.giftizButtonState) 
        {
            case GiftizBinding.GiftizButtonState.GiftizButtonInvisible:
                tex = m_textureInvisible;
                break;
            case GiftizBinding.GiftizButtonState.GiftizButtonNaked:
                tex = m_textureNaked;
                break;
            case GiftizBinding.GiftizButtonState.GiftizButtonBadge:
                tex = m_textureBadge;
                break;
            case GiftizBinding.GiftizButtonState.GiftizButtonWarning:
                tex = m_textureWarning;
                break;
        }

        if (tex == null) {
            return null;
        }
        
        return tex;
    }

}
