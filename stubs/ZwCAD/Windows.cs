// Stand-in for the CAD host's palette windows (ZwSoft.ZwCAD.Windows): a plain Windows Forms window
// holding the controls added to it.
using System;
using System.Windows.Forms;

namespace ZwSoft.ZwCAD.Windows
{
    [Flags] public enum DockSides { None = 0, Left = 0x1000, Right = 0x2000, Top = 0x4000, Bottom = 0x8000 }
    public enum PaletteSetTitleBarLocation { Left = 0, Right = 1 }
    [Flags]
    public enum PaletteSetStyles
    {
        ShowPropertiesMenu = 2, ShowAutoHideButton = 4, ShowCloseButton = 8, NameEditable = 16,
        Snappable = 32, UsePaletteNameAsTitleForSingle = 0x1000,
    }

    public class PaletteSet : Form
    {
        public PaletteSet(string name) { Text = name; }
        public new DockSides Dock { get; set; }
        public DockSides DockEnabled { get; set; }
        public PaletteSetTitleBarLocation TitleBarLocation { get; set; }
        public PaletteSetStyles Style { get; set; }
        public void EnableTransparency(bool value) { }
        /// <summary>
        /// The name is ignored; the host adds each control as a named tab.
        /// </summary>
        public void Add(string name, Control control)
        {
            control.Dock = DockStyle.Fill;
            Controls.Add(control);
        }
    }
}
