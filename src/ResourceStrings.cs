using System.Globalization;

/// <summary>
/// Stand-in for the program's hidden string table. It decodes nothing: each id's text is the id
/// itself, so equal ids still compare equal, which is all the callers rely on.
/// </summary>
internal static class ResourceStrings
{
    public static string GetString(int id) => id.ToString(CultureInfo.InvariantCulture);
}
