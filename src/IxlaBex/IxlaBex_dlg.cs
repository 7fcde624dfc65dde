/*
 * Creates a dockable palette set holding a single Notch_Palette, once per process, and forwards
 * size and notch calls to that palette. Both are static fields, so every IxlaBex_dlg instance
 * drives the same palette.
 */
using System.Windows.Forms;
using ZwSoft.ZwCAD.Windows;

namespace IxlaBex
{
    public class IxlaBex_dlg
    {
        static PaletteSet _ps;
        static Notch_Palette notchSpace;

        public IxlaBex_dlg()
        {
            // Guarded by _ps, so later instances reuse the existing set instead of adding another
            // palette.
            if (_ps == null)
            {
                _ps = new PaletteSet(Label.Get("IDS_IxlaBex"))
                {
                    Dock = DockSides.Left,
                    TitleBarLocation = PaletteSetTitleBarLocation.Right,
                    Style = PaletteSetStyles.ShowAutoHideButton | PaletteSetStyles.ShowCloseButton | PaletteSetStyles.ShowPropertiesMenu | PaletteSetStyles.Snappable | PaletteSetStyles.NameEditable | PaletteSetStyles.UsePaletteNameAsTitleForSingle,
                    DockEnabled = DockSides.Right | DockSides.Left
                };
                _ps.EnableTransparency(true);
                notchSpace = new Notch_Palette();
                _ps.Size = new System.Drawing.Size(200, 400);
                // The palette is added under a localized label and the set is shown immediately.
                _ps.Add(Label.Get("IDS_Notch_Palette_Label"), notchSpace);
                _ps.Visible = true;
            }

        }

        internal void InsertSize(IxlaBexSize size)
        {
            // Inserting and clearing return quietly when no palette exists yet.
            if (notchSpace == null) { return; }
            notchSpace.InsertSize(size);
        }

        internal void ClearSizes()
        {
            if (notchSpace == null) { return; }
            notchSpace.ClearSizes();
        }

        internal void SetNotch(NotchInserter ni)
        {
            notchSpace.SetNotch(ni);
        }

        internal void Lockhandler()
        {
            notchSpace.Lockhandler();
        }

        internal void UnLockhandler()
        {
            notchSpace.UnLockhandler();
        }
    }
}
