/// <summary>
/// UI texts, each held in a StringValue attribute on its member. The LEVEL_END members pair a
/// number word with an index: three texts each for ZERO and ONE, four for TWO and six for THREE.
/// PROMO_MSG contains the token {site} inside its text.
/// </summary>
public enum UIConstant
{
	[StringValue ("Phew, made it!")]
	LEVEL_END_ZERO_ONE,
	[StringValue ("Just in time!")]
	LEVEL_END_ZERO_TWO,
	[StringValue ("Solved at last!")]
	LEVEL_END_ZERO_THREE,
	[StringValue ("Good job!")]
	LEVEL_END_ONE_ONE,
	[StringValue ("Nice work!")]
	LEVEL_END_ONE_TWO,
	[StringValue ("Well done!")]
	LEVEL_END_ONE_THREE,
	[StringValue ("Great job!")]
	LEVEL_END_TWO_ONE,
	[StringValue ("Very nice!")]
	LEVEL_END_TWO_TWO,
	[StringValue ("Sharp thinking!")]
	LEVEL_END_TWO_THREE,
	[StringValue ("Impressive!")]
	LEVEL_END_TWO_FOUR,
	[StringValue ("Perfect!")]
	LEVEL_END_THREE_ONE,
	[StringValue ("Brilliant!")]
	LEVEL_END_THREE_TWO,
	[StringValue ("Genius!")]
	LEVEL_END_THREE_THREE,
	[StringValue ("Outstanding!")]
	LEVEL_END_THREE_FOUR,
	[StringValue ("Superb!")]
	LEVEL_END_THREE_FIVE,
	[StringValue ("Flawless!")]
	LEVEL_END_THREE_SIX,
	[StringValue ("Reach the target in Number Target! Get it at {site}")]
	PROMO_MSG
}
