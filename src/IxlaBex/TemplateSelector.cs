/*
 * A template selector opens TemplateSelector_dlg on a folder of template drawings and writes the
 * user's pick and mark size into a TemplateSelectorSelectedParams. The three subclasses differ
 * only in prompt, subfolder under the module's Templates path and label text. The params object is
 * held by reference, so the caller's object shows the new Selected and Size after Evaluate.
 */
using System;
using System.IO;

using ZwSoft.ZwCAD.EditorInput;
using ZwSoft.ZwCAD.Runtime;

using ZWLibrary;

namespace IxlaBex
{
    internal class AdditionalSymbolsTemplateSelector : TemplateSelector
    {
        public AdditionalSymbolsTemplateSelector(TemplateSelectorSelectedParams mem) :
            base(Label.Get("IDS_AdditionalSymbols_AskForSymbol_Prompt"), mem)
        {
            var module = new Base_Module();
            _defaultPath = module.Templates + "\\AdditionalSymbols";
            _label = Label.Get("IDS_AdditionalSymbolsTemplateSelectorLabel");
            _sizeLabel = Label.Get("IDS_Size");
        }

    }
    public class TechnologicalNodesTemplateSelector : TemplateSelector
    {
        public TechnologicalNodesTemplateSelector(TemplateSelectorSelectedParams mem) :
            base(Label.Get("IDS_TechnologicalNodes_AskForSymbol_Prompt"), mem)
        {
            var module = new Base_Module();
            _defaultPath = module.Templates + "\\TechnologicalNodes";
            _label = Label.Get("IDS_TechnologicalNodesTemplateSelectorLabel");
            _sizeLabel = Label.Get("IDS_Size");
        }

    }
    internal class WashingSymbolsTemplateSelector : TemplateSelector
    {
        public WashingSymbolsTemplateSelector(TemplateSelectorSelectedParams mem) :
            base(Label.Get("IDS_WashingSymbols_AskForSymbol_Prompt"), mem)
        {
            var module = new Base_Module();
            _defaultPath = module.Templates + "\\WashingSymbols";
            _label = Label.Get("IDS_WashingSymbolsTemplateSelectorLabel");
            _sizeLabel = Label.Get("IDS_Size");
        }

    }

    /// <summary>
    /// Size seeds the dialog's MarkSize, and both fields are overwritten when the dialog closes.
    /// </summary>
    public class  TemplateSelectorSelectedParams
    {
        public string Selected;
        public double Size;
    }
    public class TemplateSelector
    {
        string _prompt;
        protected string _defaultPath;
        protected string _label;
        protected string _sizeLabel;

        protected TemplateSelectorSelectedParams _params;

        public TemplateSelector (string msg, TemplateSelectorSelectedParams mem)
        {
            _prompt = msg;
            _params = mem;
        }

        /// <summary>
        /// Pushes the folder, current size and labels into the dialog and shows it modally.
        /// Afterwards it copies Selected and MarkSize back, whatever the dialog's result, then
        /// disposes the dialog.
        /// </summary>
        internal void Evaluate()
        {
            var dlg = new TemplateSelector_dlg();
            dlg.DefaultPath = _defaultPath;
            dlg.MarkSize = _params.Size;
            dlg.SetLabel(_label);
            dlg.SetSizeLabel(_sizeLabel);
            dlg.ShowDialog();
            _params.Selected = dlg.Selected;
            _params.Size = dlg.MarkSize;
            dlg.Dispose();
        }

        public TemplateSelectorSelectedParams Params
        {
            get { return _params; }
        }


        public double MarkSize
        {
            get
            {
                return Params.Size;
            }
        }

        public string Selected
        {
            get
            {
                return Params.Selected;
            }
        }

        /// <summary>
        /// Gives the file name without its extension; for example, C:\t\N1.dwg gives "N1". Replace
        /// removes every occurrence of the extension text within the name.
        /// </summary>
        public string BlockName
        {
            get
            {
                var fileinfo = new FileInfo(Selected);
                return fileinfo.Name.Replace(fileinfo.Extension, "");
            }
        }
    }
}
