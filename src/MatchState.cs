/*
 * Two flag bits; HasSymbolAndMatch sets both bits and equals 3.
 */
using System;

[Flags]
enum MatchState
{
	HasSymbol = 1 << 0,
	HasMatch = 1 << 1,
	HasSymbolAndMatch = HasSymbol | HasMatch
}
