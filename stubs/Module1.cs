// Stand-in for the program's module of hidden strings: SERT hands its first argument back unchanged.
// It decodes nothing, so the hidden strings stay as they are.
public static class Module1
{
	public static string SERT(string text, int key)
	{
		return text;
	}
}
