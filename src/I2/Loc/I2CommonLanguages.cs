/*
 * Enums for language data state bits (1, 2 and 4, so they combine), translation origin, plural
 * categories and spreadsheet update modes.
 */
using UnityEngine;

namespace I2.Loc
{
	public enum eLanguageDataFlags { DISABLED = 0x01, KEEP_LOADED = 0x02, NOT_LOADED = 0x04 }

	public enum TranslationFlag : byte { Normal = 1, AutoTranslated = 2 }

	public enum ePluralType { Zero, One, Two, Few, Many, Plural }

	public enum eSpreadsheetUpdateMode { None, Replace, Merge, AddNewTerms }
}
