using UnityEngine;
using MATSDK;

public class MatManager : MonoBehaviour {

	public static MatManager instance;

	// Use this for initialization
	void Awake () {
		if (instance == null) {
			// Initialize the SDK
			MATBinding.Init ("YOUR_MAT_ADVERTISER_ID", "YOUR_MAT_CONVERSION_KEY");
			MATBinding.AutomateIapEventMeasurement (true);

			//once per client app
			bool existingUser = MainCamera.instance.isLanguageSelectionNotFirstTime;
			int existingUserMarked = DataManager.instance.loadIntData(DataKey.EXISTING_MAT_USER_MARKED);

			if(existingUser && existingUserMarked == 0) {
				MATBinding.SetExistingUser(true);
				if(existingUserMarked != 1)
					DataManager.instance.saveData(DataKey.EXISTING_MAT_USER_MARKED, 1, true);
			} else if (existingUserMarked == 0) {
				//once per client app
				DataManager.instance.saveData(DataKey.EXISTING_MAT_USER_MARKED, 2, true);
			}

			// Measure the session
			MATBinding.MeasureSession();

			instance = this;
		}
	}

	void OnApplicationPause(bool pauseStatus) {
		// Check if the application is being brought to the foreground
		if (!pauseStatus) {
			// Measure the session
			MATBinding.MeasureSession();
		} 
	}


	public void reportFreeLevelAchieved(int level){
		MATBinding.MeasureEvent(new MATEvent("level_achieved") { level = level });
	}

	public void reportTutorialCompleted(){
		MATBinding.MeasureEvent("tutorial_complete");
	}
}
