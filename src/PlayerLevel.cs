/// <summary>
/// Player ranks in ascending order. Each carries a display name through StringValue and an explicit
/// integer value, from 0 for Number_Fresher up to 10000 for Aryabhatta, so ranks can be compared or
/// cast as numbers.
/// </summary>
public enum PlayerLevel
{
	[StringValue ("Number Fresher")]
	Number_Fresher,
	[StringValue ("Number Newbie")]
	Number_Newbie = 117,
	[StringValue ("Number Novice")]
	Number_Novice = 300,
	[StringValue ("Number Rookie")]
	Number_Rookie = 650,
	[StringValue ("Number Learner")]
	Number_Learner = 1000,
	[StringValue ("Number Solver")]
	Number_Solver = 1300,
	[StringValue ("Number Apprentice")]
	Number_Apprentice = 1700,
	[StringValue ("Number Expert")]
	Number_Expert = 2000,
	[StringValue ("Number Veteran")]
	Number_Veteran = 2350,
	[StringValue ("Number Master")]
	Number_Master = 2800,
	[StringValue ("Number Wizard")]
	Number_Wizard = 3500,
	[StringValue ("Number Genius")]
	Number_Genius = 4500,
	[StringValue ("Number Elite")]
	Number_Elite = 6000,
	[StringValue ("Aryabhatta")]
	Aryabhatta = 10000
}
