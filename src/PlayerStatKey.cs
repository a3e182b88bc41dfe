/// <summary>
/// Keys for the two tracked player stats, each with a stored string.
/// </summary>
public enum PlayerStatKey
{
	[StringValue ("playerMoves")]
	PLAYER_MOVES,
	[StringValue ("playerTime")]
	PLAYER_TIME
}
