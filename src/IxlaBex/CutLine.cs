/*
 * Derives a size's cut layer name by appending an apostrophe marker to its layer.
 */
namespace IxlaBex
{
    class CutLine
    {
        public static string MARKER = "'";
        public static string Layer(IxlaBexSize size)
        {
            return size.Layer() + MARKER;
        }
    }
}
