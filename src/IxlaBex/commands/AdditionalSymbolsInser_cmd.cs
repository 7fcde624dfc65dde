/*
 * Registers the IxlaBex:Symbols command, which runs the symbol insert flow with the
 * additional-symbols template selector. A static params object carries the last choice and size
 * from one run to the next, and saveMem stores the selector's params back into it.
 */
using ZwSoft.ZwCAD.Runtime;
using ZwSoft.ZwCAD.EditorInput;

using ZWLibrary;

namespace IxlaBex.commands
{

    public class AdditionalSymbolsInser_cmd : SymbolInsert_cmd
    {
        static TemplateSelectorSelectedParams mem = new TemplateSelectorSelectedParams() { Size = 1.0, Selected = "" };

        private AdditionalSymbolsInser_cmd(TemplateSelectorSelectedParams mem) :
            base(
                    new AdditionalSymbolsTemplateSelector(mem),
                    Label.Get("IDS_AdditionalSymbolsInsert_PickThePoint_Prompt"))
        {

        }
        [CommandMethod("IxlaBex:Symbols")]
        public static void InsertAdditionalSymbols_Start()
        {
            var cmd = new AdditionalSymbolsInser_cmd(mem);
            // Evaluate and Finalize run only when Initialize reports OK.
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
