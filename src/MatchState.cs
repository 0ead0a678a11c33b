/// <summary>
/// HasSymbolAndMatch (3) is HasSymbol (1) plus HasMatch (2).
/// </summary>
internal enum MatchState
{
	HasSymbol = 1,
	HasMatch = 2,
	HasSymbolAndMatch = 3
}
