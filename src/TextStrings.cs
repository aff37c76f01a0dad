/*
 * Returns a row's English text, using the row's number as index.
 */
using Google2u;

public static class TextStrings {
	public static string Get(Localization.rowIds id) {
		return Localization.English[(int)id];
	}
}
