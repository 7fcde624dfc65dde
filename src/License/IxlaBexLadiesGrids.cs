/*
 * Module component shown as "LadiesGrids" and encoded as "LG" in a license code.
 */
namespace License
{
    public class IxlaBexLadiesGrids : ModuleComponent
    {
        public override string ToString()
        {
            return "LadiesGrids";
        }
        public override string GetHash()
        {
            return "LG";
        }
    }
}
