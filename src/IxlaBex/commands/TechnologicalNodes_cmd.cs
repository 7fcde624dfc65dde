/*
 * Registers the IxlaBex:TechNodes command, which runs the symbol insert flow with the
 * technological-nodes template selector. Its static params keep the last choice and size between
 * runs through saveMem.
 */
using ZwSoft.ZwCAD.Runtime;

using ZWLibrary;

namespace IxlaBex.commands
{
    public class TechnologicalNodes_cmd : SymbolInsert_cmd
    {
        static TemplateSelectorSelectedParams mem = new TemplateSelectorSelectedParams() { Size = 1.0, Selected = "" };

        /// <summary>
        /// Reads the static mem directly instead of taking it as a parameter.
        /// </summary>
        private TechnologicalNodes_cmd() :
            base(
                    new TechnologicalNodesTemplateSelector(mem),
                    Label.Get("IDS_TechnologicalNodesInsert_PickThePoint_Prompt"))
        {

        }
        [CommandMethod("IxlaBex:TechNodes")]
        public static void InsertTechnologicalNodes_Start()
        {
            var cmd = new TechnologicalNodes_cmd();
            if (cmd.Initialize() != ErrorStatus.OK)
            {
                return;
            }
            cmd.Evaluate();
            cmd.Finalize();
        }

        protected override void saveMem()
        {
            mem = _templateSelector.Params;
        }
    }
}
