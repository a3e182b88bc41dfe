/*
 * Finds the SocialLevelButton on a linked object when it wakes. On click it builds a localized
 * promo message, falling back to the constant's own text when no translation exists, and fills in
 * the {site} placeholder.
 */
using UnityEngine;

public class InstagramShareButton : MonoBehaviour {
	public GameObject socialLevelObject;
	public Texture2D promoTexture;
	
	private SocialLevelButton levelButton;
	
	void Awake(){
		levelButton = socialLevelObject.GetComponent(typeof(SocialLevelButton)) as SocialLevelButton;
	}
	
	public void onClick(){
		Debug.Log("Tapped instagram share button");
		string promoMsg = SmartLocalization.LanguageManager.Instance.GetTextValue(Helpers.formatKey(UIConstant.PROMO_MSG.GetStringValue().ToLower()));
		if(string.IsNullOrEmpty(promoMsg))
			promoMsg = UIConstant.PROMO_MSG.GetStringValue();
		promoMsg = promoMsg.Replace("{site}", "http://download.example/app");
	}
}
