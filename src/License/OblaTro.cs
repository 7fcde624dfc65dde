/*
 * Two module components, each pairing a display name from ToString with a one-letter code used in
 * the module part of a license.
 */
namespace License
{
    public class OblaTro : ModuleComponent
    {
        public override string ToString()
        {
            return "Base";
        }
        public override string GetHash()
        {
            return "C";
        }
    }
    public class IxlaBexPlot : ModuleComponent
    {
        public override string ToString()
        {
            return "Plot";
        }
        public override string GetHash()
        {
            return "P";
        }
    }
}
