/*
 * Keeps one static IxlaBex_dlg, creates it on the first Initialize, and reloads the palette's size
 * list from ActiveSizes on every Initialize. Set and the lock methods use _dlg as it stands.
 */
using License;

namespace IxlaBex
{
    public class IxlaBex_dlg_handler
    {
        static IxlaBex_dlg _dlg;

        public static void Initialize()
        {
            if (_dlg == null)
            {
                _dlg = new IxlaBex_dlg();
            }
            refreshSizesDisplayed();
        }

        private static void refreshSizesDisplayed()
        {
            _dlg.ClearSizes();
            // Length does not build the size list, so nothing is listed until ActiveSizes has been
            // loaded elsewhere.
            for (int i = 0; i < ActiveSizes.Length(); i++)
            {
                _dlg.InsertSize(ActiveSizes.Get(i));
            }
        }

        public void Set(NotchInserter ni)
        {
            _dlg.SetNotch(ni);
        }

        internal void Lockhandler()
        {
            _dlg.Lockhandler();
        }

        internal void UnLockhandler()
        {
            _dlg.UnLockhandler();
        }
    }
}
