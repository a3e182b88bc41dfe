/*
 * Fetches each day's puzzles from a Parse cloud function and turns them into four GenericLevel
 * objects: a normal and a premium level for today and for yesterday. Awake first rebuilds the
 * levels from the raw strings saved by an earlier run, then starts the cloud call. The async
 * callback only stores the two day strings and sets a flag. Update sees the flag, and when today's
 * string differs from the saved one it moves today's progress into yesterday's slots, saves the
 * new strings and rebuilds all four levels. restoreLevelData then reloads their progress and fires
 * the change triggers.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Parse;
public class ParseConfigManager : MonoBehaviour {

	/// <summary>
	/// Splits one day's string into its normal and premium level JSON, in that order;
	/// dailySeparator splits the cloud result into today and yesterday.
	/// </summary>
	private const string levelSeparator = "---";
	private const string dailySeparator = "+++";
	public static ParseConfigManager instance;

	/// <summary>
	/// Each ID is the DAILY level type, an underscore and the integer value of a DelayedLevelType;
	/// these unprefixed IDs go to DataStore's change trigger.
	/// </summary>
	private static readonly string todayPremiumLevelID = LevelType.DAILY + "_" + (int) DelayedLevelType.TOMORROW_PREMIUM;
	private static readonly string todayLevelID = LevelType.DAILY + "_" + (int) DelayedLevelType.TODAY;
	private static readonly string yesterdayPremiumLevelID = LevelType.DAILY + "_" + (int) DelayedLevelType.YESTERDAY_PREMIUM;
	private static readonly string yesterdayLevelID = LevelType.DAILY + "_" + (int) DelayedLevelType.YESTERDAY;

	/// <summary>
	/// The same IDs with Constants.levelPrefix are the DataManager keys under which each level's
	/// progress dictionary is stored.
	/// </summary>
	private static readonly string todayPremiumLevelPersistanceID = Constants.levelPrefix + todayPremiumLevelID;
	private static readonly string todayLevelPersistanceID = Constants.levelPrefix + todayLevelID;
	private static readonly string yesterdayPremiumLevelPersistanceID = Constants.levelPrefix + yesterdayPremiumLevelID;
	private static readonly string yesterdayLevelPersistanceID = Constants.levelPrefix + yesterdayLevelID;

	/// <summary>
	/// Written by the cloud callback and read in Update, so it is volatile to make the handoff
	/// visible to the frame loop.
	/// </summary>
	private volatile bool refreshDailyLevels;
	private GenericLevel newYesterdayLevel;
	private GenericLevel newYesterdayPremiumLevel;
	private GenericLevel newTodayLevel;
	private GenericLevel newTodayPremiumLevel;

	/// <summary>
	/// Stay empty until a successful cloud call fills them; Update only reads them after that
	/// callback has set refreshDailyLevels.
	/// </summary>
	private string yesterdayString = string.Empty;
	private string todayString = string.Empty;

	void Awake() {
		if (instance == null) {
			initializeLevels();	
			refreshParseWithCloud();
			instance = this;
		}
	}

	void initializeLevels(){
		string storedYesterdayLevel = DataManager.instance.loadStringData(DataKey.YESTERDAY_LEVEL, true);
		string storedTodayLevel = DataManager.instance.loadStringData(DataKey.TODAY_LEVEL, true);

		// On a first run nothing is stored, so no levels exist until the cloud data arrives.
		if (!String.IsNullOrEmpty(storedYesterdayLevel) && !String.IsNullOrEmpty(storedTodayLevel)) {
			// Called for their effect on DataManager; the returned maps are not used here.
			DataManager.instance.loadDictionaryData(yesterdayLevelPersistanceID);
			DataManager.instance.loadDictionaryData(todayLevelPersistanceID);
			DataManager.instance.loadDictionaryData(yesterdayPremiumLevelPersistanceID);
			DataManager.instance.loadDictionaryData(todayPremiumLevelPersistanceID);

			string[] strings = storedYesterdayLevel.Split(new string[]{levelSeparator}, StringSplitOptions.RemoveEmptyEntries);
			// If yesterday parses but today does not, the yesterday fields stay set but
			// restoreLevelData is never reached.
			if(strings.Length != 2) {
				Debug.LogError("yesterdayLevels string length not 0");
				return;
			}
			newYesterdayLevel = parseDailyLevel(strings[0]);
			newYesterdayPremiumLevel = parseDailyLevel(strings[1]);

			strings = storedTodayLevel.Split(new string[]{levelSeparator}, StringSplitOptions.RemoveEmptyEntries);
			if(strings.Length != 2) {
				Debug.LogError("todayLevels string length not 0");
				return;
			}
			newTodayLevel = parseDailyLevel(strings[0]);
			newTodayPremiumLevel = parseDailyLevel(strings[1]);

			restoreLevelData();
		}
	}

	// Update is called once per frame
	void Update() {
		if (refreshDailyLevels) {
			//check if present date is same as yesterday's date.
			//if not then we will move today's level as yesterday level 
			//and current daily puzzle will be assigned to today
			if (!this.todayString.Equals(DataManager.instance.getData<string>(DataKey.TODAY_LEVEL))) {
				DataManager.instance.saveData(DataKey.YESTERDAY_LEVEL, this.yesterdayString, true);
				DataManager.instance.saveData(DataKey.TODAY_LEVEL, this.todayString, true);

				// Order matters: today's progress is copied into yesterday's keys before today's
				// keys are deleted, otherwise it would be lost.
				var todaysCompletedLevelMapEasy = DataManager.instance.loadDictionaryData(todayLevelPersistanceID);//load previous day mission data
				var todaysCompletedLevelMapMedium = DataManager.instance.loadDictionaryData(todayPremiumLevelPersistanceID);

				if(todaysCompletedLevelMapEasy != null)
					DataManager.instance.saveData(yesterdayLevelPersistanceID, todaysCompletedLevelMapEasy, true); //commit data of previous day mission in yesterday data
				if(todaysCompletedLevelMapMedium != null)
					DataManager.instance.saveData(yesterdayPremiumLevelPersistanceID, todaysCompletedLevelMapMedium, true);

				DataManager.instance.deleteData(todayLevelPersistanceID);
				DataManager.instance.deleteData(todayPremiumLevelPersistanceID);

				GenericLevel.levelTypeCounter[LevelType.DAILY] = 0;

				// Returning here leaves the flag set, so the next frame runs again; TODAY_LEVEL
				// was already saved above, so that comparison matches and the flag is then cleared
				// without a rebuild.
				String[] strings = this.yesterdayString.Split(new string[]{levelSeparator}, StringSplitOptions.RemoveEmptyEntries);
				if(strings.Length != 2) {
					Debug.LogError("todayLevel string length not 0");
					return;
				}
				newYesterdayLevel = parseDailyLevel(strings[0]);
				newYesterdayPremiumLevel = parseDailyLevel(strings[1]);

				strings = this.todayString.Split(new string[]{levelSeparator}, StringSplitOptions.RemoveEmptyEntries);
				if(strings.Length != 2) {
					Debug.LogError("todayLevel string length not 0");
					return;
				}
				newTodayLevel = parseDailyLevel(strings[0]);
				newTodayPremiumLevel = parseDailyLevel(strings[1]);

				restoreLevelData();
			}

			RefreshButton.updateRefreshTime();
			refreshDailyLevels = false;
		}
	}

	void restoreLevelData(){
		// Restores only when all four levels parsed, so a partial parse never fires triggers for
		// levels that do not exist.
		if( newTodayLevel != null && newYesterdayLevel != null
			&& newTodayPremiumLevel != null && newYesterdayPremiumLevel != null){

			newYesterdayLevel.restoreData();
			newYesterdayPremiumLevel.restoreData();
			newTodayLevel.restoreData();
			newTodayPremiumLevel.restoreData();
			DataStore.invokeLevelDataChangedTrigger(yesterdayLevelID);
			DataStore.invokeLevelDataChangedTrigger(yesterdayPremiumLevelID);
			DataStore.invokeLevelDataChangedTrigger(todayLevelID);
			DataStore.invokeLevelDataChangedTrigger(todayPremiumLevelID);
			RefreshButton.updateRefreshTime();
		}
	}

	public void refreshParseWithCloud()
	{
		// The cloud function takes no parameters and is expected to return
		// "todayData+++yesterdayData", each half split again by levelSeparator.
		ParseCloud.CallFunctionAsync<string>("getDailyLevels", new Dictionary<string, object>())
			.ContinueWith(t =>
			{
			if (t.IsFaulted || t.IsCanceled)
			{
				Debug.LogError("Daily Levels  retrieve faulted " + t.IsFaulted + " cancelled " + t.IsCanceled + " exception " + t.Exception);
			}
			else if(t.Result == null)
			{
				Debug.LogError("Daily Levels t.Result is NULL");
			}
			else if (t.IsCompleted) //when call successfull
			{
				string levels = t.Result;
				String[] strings = levels.Split(new string[] { dailySeparator }, StringSplitOptions.RemoveEmptyEntries);
				// Any count other than two is logged and the flag stays false, so the previously
				// loaded levels remain in place.
				if (strings.Length == 2) {
					this.todayString = strings [0];
					this.yesterdayString = strings [1];
					this.refreshDailyLevels = true;
				}else{
					Debug.LogError("Daily Level string length error " + strings.Length + " ");
				}

			}else{//if not completed
				Debug.LogError("Daily Levels not completed!");
			}
		});
	}

	GenericLevel parseDailyLevel(string dailyString) {
		// createDailyLevel indexes the map without checks, so the JSON must contain every key it
		// reads.
		var responseMap = GAMiniJSON.Json.Deserialize(dailyString) as IDictionary;
		return createDailyLevel(responseMap);
	}

	/*
	Sample String
	{
		"taskData":{ 
			"down":{"operand":2,"type":"MULTIPLICATION"},
			"left":{"operand":1,"type":"MULTIPLICATION"},
			"right":{"operand":1,"type":"ADDITION"},
			"up":{"operand":2,"type":"ADDITION"}
		},
		"pointsPerStar":500,
		"time":35
		"init":8,
		"final":10,
		"starSegments": "5,5,4"
	}
	*/
	GenericLevel createDailyLevel(IDictionary levelMap){

		string date = levelMap["date"] as String;
		// The casts assume integral JSON numbers arrive boxed as long; a value with a fractional
		// part would fail the cast.
		long numInit = (long) levelMap["init"];
		long numFinal = (long) levelMap["final"];
		IDictionary taskMap = levelMap["taskData"] as IDictionary;
		IDictionary upMap = taskMap["up"] as IDictionary;
		IDictionary downMap = taskMap["down"] as IDictionary;
		IDictionary leftMap = taskMap["left"] as IDictionary;
		IDictionary rightMap = taskMap["right"] as IDictionary;
		
		long pointsPerStar = (long) levelMap["pointsPerStar"];
		String starSegmentsString = levelMap["starSegments"] as String;
		int[] starSegments = parseStarSegmentString(starSegmentsString, date);
		long time = (long) levelMap["time"];
		
		
		// Enum.Parse is case-sensitive here, so "type" must match an OperationType name exactly,
		// such as "ADDITION".
		OperationType upOperationType =  (OperationType) Enum.Parse(typeof(OperationType),upMap["type"] as String);
		OperationType downOperationType = (OperationType) Enum.Parse(typeof(OperationType),downMap["type"] as String);
		OperationType leftOperationType = (OperationType) Enum.Parse(typeof(OperationType),leftMap["type"] as String);
		OperationType rightOperationType = (OperationType) Enum.Parse(typeof(OperationType),rightMap["type"] as String);
		
		long upValue = (long) upMap["operand"];
		long downValue = (long) downMap["operand"];
		long leftValue = (long) leftMap["operand"];
		long rightValue = (long) rightMap["operand"];
		
		GenericLevel newLevel = new GenericLevel(numInit, numFinal, 
		                                         new LevelTaskData(upOperationType, (Int32) upValue),
		                                         new LevelTaskData (downOperationType, (Int32) downValue),
		                                         new LevelTaskData (leftOperationType, (Int32) leftValue),
		                                         new LevelTaskData (rightOperationType, (Int32) rightValue),
		                                         0,
		                                         pointsPerStar,
		                                         starSegments,
		                                         (Int32) time,
		                                         LevelType.DAILY,
		                                         true);
		// The date travels in the level's additional map; it is also passed to the star parser
		// only for its error log.
		newLevel.getAdditionalMap().Add("date", date);
		return newLevel;
	}

	private int[] parseStarSegmentString(string starSegmentString, string date)
	{
		// "5,5,4" yields {5, 5, 4}; a non-numeric entry makes int.Parse throw instead of falling
		// back.
		string[] strings = starSegmentString.Split(new string[] { "," }, StringSplitOptions.None);
		if (strings.Length != 3)
		{
			Debug.LogError("Problem with daily puzzle " +date);
			// Any count other than three, for example "5,5", falls back to {4, 5, 6} rather than
			// failing the level.
			return new int[] { 4, 5, 6 };
		}
		int[] starArray = new int[]
			{
				int.Parse(strings[0]),
				int.Parse(strings[1]),
				int.Parse(strings[2])
			};
		return starArray;
	}

}
