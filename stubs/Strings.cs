// Stand-in for the program's hidden string table: it decodes nothing and returns the id as text.
using System.Globalization;

internal static class Strings
{
    public static string Decrypt(int id)                                         { return id.ToString(CultureInfo.InvariantCulture); }
}
