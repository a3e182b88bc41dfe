/*
 * Marks one option in a language picker: its image brightens when the loaded culture matches
 * languageCode. A click switches the language, stores the choice in PlayerPrefs and closes the
 * popup holding the button.
 */
using UnityEngine;
using SmartLocalization;
using UnityEngine.UI;

public class LanguageButton : MonoBehaviour {
	public string languageCode;
	public Image selectedImage;
	
	private Color selectedColor;
	private Color deselectedColor;
	
	void Awake(){		
		deselectedColor = selectedImage.color;
		// Each channel is raised by a quarter, so 0.4 becomes 0.5, and this constructor sets alpha
		// to 1.
		selectedColor = new Color(deselectedColor.r*1.25f, deselectedColor.g*1.25f, deselectedColor.b*1.25f);
		
		// Both checks only log, and setup carries on either way.
		if(string.IsNullOrEmpty(languageCode))
			Debug.LogError("language code is null or empty");
		if(!LanguageManager.Instance.IsLanguageSupported(languageCode))
			Debug.LogError("language " + languageCode + " not supported");
		
		LanguageManager.Instance.OnChangeLanguage += languageChanged;
	}
	
	private void languageChanged(LanguageManager manager){
		setState(manager.CurrentlyLoadedCulture.languageCode.Equals(languageCode));
	}
	
	void OnEnable(){
		// Refreshes on every enable so the highlight matches the current language when the picker
		// opens.
		languageChanged(LanguageManager.Instance);
	}
	
	private void setState(bool state){
		selectedImage.color = state ? selectedColor : deselectedColor;
	}
	
	public void onClick(){
		LanguageManager.Instance.ChangeLanguage(languageCode);
		PlayerPrefs.SetString("selectedLanguage", languageCode);
		PlayerPrefs.Save();
		// The popup to close is identified by the parent object's name.
		PopUpRenderer.instance.destroyPopUp(transform.parent.name, true, true);
	}
}
