/*
 * Registers the IxlaBex:WashingSymbols command on the SymbolInsert_cmd flow.
 */
using ZWLibrary;
using ZwSoft.ZwCAD.Runtime;

namespace IxlaBex
{
    public class WashingSymbols_cmd : SymbolInsert_cmd
    {
        /// <summary>
        /// Static, so the template choice and size from one run seed the selector of the next run
        /// in the same session. It starts at size 1 with nothing chosen.
        /// </summary>
        static TemplateSelectorSelectedParams mem = new TemplateSelectorSelectedParams { Size = 1, Selected = "" };

        [CommandMethod("IxlaBex:WashingSymbols")]
        public static void InsertWashingSymbols_Start()
        {
            WashingSymbols_cmd cmd = new WashingSymbols_cmd();
            if (cmd.Initialize() != ErrorStatus.OK)
            {
                return;
            }

            cmd.Evaluate();
            cmd.Finalize();
        }

        WashingSymbols_cmd()
            : base(new WashingSymbolsTemplateSelector(mem),
                    Label.Get("IDS_WashingSymbolsInsert_PickThePoint_Prompt")
                    )
        { }

        protected override void saveMem()
        {
            mem = this._templateSelector.Params;
        }
    }
}
