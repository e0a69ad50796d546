// Stand-in for the program's hidden string table (QueryStrings.StringTable) and Langs.
// The real tables hold the program's own texts; this stand-in decodes nothing: every call
// returns a marker made from the number alone.
namespace QueryStrings
{
    public static class StringTable
    {
        public static string Get(int id) => "[S" + id + "]";

        public static string GetString(int id) => Get(id);
    }
}

public static class Langs
{
    public static string ID(int id) => "[L" + id + "]";
}
