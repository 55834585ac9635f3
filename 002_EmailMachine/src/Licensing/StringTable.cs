namespace Licensing
{
    // The product keeps its own strings in a hidden table that is not in these files.
    // They are not decoded here: every number gives an empty string (GAPS.md section 9).
    public static class StringTable
    {
        public static string GetString(int index)
        {
            return string.Empty;
        }
    }
}
