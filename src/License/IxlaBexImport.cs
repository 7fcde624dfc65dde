/*
 * Module component shown as "Import" and encoded as "I" in a license code.
 */
namespace License
{
    public class IxlaBexImport : ModuleComponent
    {
        public override string ToString()
        {
            return "Import";
        }
        public override string GetHash()
        {
            return "I";
        }
    }
}
