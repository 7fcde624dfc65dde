/*
 * A seam layer name is the size's layer unchanged, since its marker is empty.
 */
namespace IxlaBex
{
    class SeamLine
    {
        public static string MARKER = "";
        public static string Layer(IxlaBexSize size)
        {
            return size.Layer() + MARKER;
        }
    }
}
