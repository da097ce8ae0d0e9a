/// <summary>
/// Constants for the three supported languages plus a Korean default; IsSupported matches exactly
/// and case-sensitively, and a null argument throws.
/// </summary>
public class SupportedLanguages {
	public const string Korean = "Korean";
  public const string English = "English";
	public const string ChineseTraditional = "ChineseTraditional";
	public const string Default = "Korean";

	public static bool IsSupported(string language) {
		if (language.Equals(Korean) || language.Equals(English) || language.Equals(ChineseTraditional)) {
			return true;
		}

		return false;
	}
}
