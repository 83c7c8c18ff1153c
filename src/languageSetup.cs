/// <summary>
/// The chosen language: an index into the pages' label arrays, 0..11 (0 English, 11 Arabic).
/// </summary>
public static class languageSetup
{
	public static int CurrentlangIndex;
}
