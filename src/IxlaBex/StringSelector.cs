/*
 * Prompts the active document's editor for a string and exposes the answer.
 */
using ZwSoft.ZwCAD.EditorInput;

namespace IxlaBex
{
    public class StringSelector
    {
        private PromptResult _result;
        private PromptStringOptions _opts;

        public StringSelector(string prompt) 
        {
            this._opts = new PromptStringOptions(prompt);
        }

        internal void Evaluate()
        {
            var acDocmanger = ZwSoft.ZwCAD.ApplicationServices.Core.Application.DocumentManager;
            var doc = acDocmanger.MdiActiveDocument;
            _result = doc.Editor.GetString(_opts);
        }

        /// <summary>
        /// Read after Evaluate, which sets _result. The prompt status is not checked here.
        /// </summary>
        public string Selected
        {
            get
            {
                return this._result.StringResult;
            }
        }
    }
}
