/*
 * Lets any Code call GetApp directly, parsing it through a new CodeExploded on each call.
 */
namespace License
{
    public static class CodeExploder
    {
        public static Apka GetApp(this Code code)
        {
            return new CodeExploded(code).GetApp();
        }
    }
}
