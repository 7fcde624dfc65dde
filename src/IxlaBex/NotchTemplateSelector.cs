/*
 * Selects notch templates: the search starts in the Notch folder under the module's template path,
 * and the label and size texts are notch-specific.
 */
using ZWLibrary;

namespace IxlaBex {
  public class NotchTemplateSelector : TemplateSelector {
    public NotchTemplateSelector(string prompt, TemplateSelectorSelectedParams mem) : base(prompt, mem) {
      var module = new Base_Module();
      _defaultPath = module.Templates + "\\Notch";
      _label = Label.Get("IDS_NotchTemplateSelectorLabel");
      _sizeLabel = Label.Get("IDS_Size");
    }
  }
}
