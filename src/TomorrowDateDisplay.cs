/*
 * Shows the day after the date stored for one level. When DataStore reports a change for this
 * level's ID, it reads the level's "date" entry, parses it as day, month name and two-digit year,
 * adds one day, and writes the upper-case month name and a two-digit day.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class TomorrowDateDisplay : MonoBehaviour
{
	public int levelNumber;
	public LevelType levelType;

	public Text levelText; //text will display the month
	public Text levelNumberText; //text will display the date

	/// <summary>
	/// Built from the level type name and the number joined by an underscore, and compared with the
	/// ID carried by DataStore's change event.
	/// </summary>
	string levelID;
	void Awake ()
	{
		levelID=levelType.ToString()+"_"+levelNumber;
		DataStore.levelDataChanged += handleLevelDataChanged;
	}

	void OnDestroy ()
	{
		DataStore.levelDataChanged -= handleLevelDataChanged;
	}

	void handleLevelDataChanged (string levelID)
	{
		// The parameter shadows the field, so this.levelID is the display's own ID.
		if(this.levelID.Equals(levelID)) {
			GenericLevel level=GenericLevel.getLevel(levelID);
			if(level==null)
				return;
			// Expects day-month-year separated by hyphens, such as "31-dec-yy"; adding a day rolls
			// over to the first of the next month and year, giving "JAN" and "01".
			string dateString=level.getAdditionalMap()["date"] as string;
			string[] dmy=dateString.Split(new string[] {"-"},StringSplitOptions.None);
			// The two-digit year is offset by 2000.
			int year=int.Parse(dmy[2])+2000;
			// An unknown month name logs an error and stops here; non-numeric day or year parts
			// make int.Parse throw instead.
			int? month=getMonthIndex(dmy[1]);
			if(month==null)
				return;

			int date=int.Parse(dmy[0]);
			DateTime dateTime=new DateTime(year,(int)month,date);
			dateTime=dateTime.AddDays(1);

			string monthText=getMonth(dateTime.Month);
			if(monthText==null)
				return;

			string dayText=dateTime.Day.ToString();
			// Pads single-digit days, so 1 becomes "01".
			dayText=(dayText.Length==1)?"0"+dayText:dayText;
			levelText.text=monthText.ToUpper();
			levelNumberText.text=dayText;
		}
	}

	/// <summary>
	/// Case-insensitive; June and July must be written out in full, while the other months use
	/// three letters.
	/// </summary>
	int? getMonthIndex(string month) {
		if(month.ToLower().Equals("jan")) {
			return 1;
		}
		else if(month.ToLower().Equals("feb")) {
			return 2;
		}
		else if(month.ToLower().Equals("mar")) {
			return 3;
		}
		else if(month.ToLower().Equals("apr")) {
			return 4;
		}
		else if(month.ToLower().Equals("may")) {
			return 5;
		}
		else if(month.ToLower().Equals("june")) {
			return 6;
		}
		else if(month.ToLower().Equals("july")) {
			return 7;
		}
		else if(month.ToLower().Equals("aug")) {
			return 8;
		}
		else if(month.ToLower().Equals("sep")) {
			return 9;
		}
		else if(month.ToLower().Equals("oct")) {
			return 10;
		}
		else if(month.ToLower().Equals("nov")) {
			return 11;
		}
		else if(month.ToLower().Equals("dec")) {
			return 12;
		}
		else {
			Debug.LogError("Invalid month "+month);
			return null;
		}
	}
	/// <summary>
	/// Uses the same spellings that getMonthIndex accepts, so the two map back and forth.
	/// </summary>
	string getMonth(int index) {
		switch(index) {
		case 1: return "Jan";
		case 2: return "Feb";
		case 3: return "Mar";
		case 4: return "Apr";
		case 5: return "May";
		case 6: return "June";
		case 7: return "July";
		case 8: return "Aug";
		case 9: return "Sep";
		case 10: return "Oct";
		case 11: return "Nov";
		case 12: return "Dec";

		default:
			Debug.LogError("Invalid month index "+index);
			return null;
		}
	}
}
