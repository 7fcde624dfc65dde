/*
 * Two column sort types, Numeric = 1 and String = 2. No member has the value 0, so a default value
 * matches neither.
 */
namespace ZWLibrary
{
    public enum SortColumnType
    {
        Numeric = 1,
        String = 2,
    }
}
