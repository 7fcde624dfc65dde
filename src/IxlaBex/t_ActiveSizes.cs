/*
 * Test case that opens a fixed drawing and makes its database the working one. It passes only if
 * ActiveSizes holds exactly 5 sizes. CleanUp closes the drawing without saving.
 */
using ZwSoft.ZwCAD.ApplicationServices;
using ZwSoft.ZwCAD.DatabaseServices;

using ZWLibrary;


namespace IxlaBex
{
    public class t_ActiveSizes : ZWTestCase
    {
        string _path;
        Document _doc;
        public override bool Initialize()
        {
            _path = @"m:\____Zgłoszenia\__IxlaBex\0002673\formy+rozmiary+zaszewki+przestopniowane+zdodatkiemnaszew.dwg";
            var documentManager = Application.DocumentManager;
            _doc = documentManager.Open(_path);
            HostApplicationServices.WorkingDatabase = _doc.Database;

            return true;
        }
        public override bool Evaluate()
        {
            // Length reports 0 until the static list has been built, so the outcome depends on
            // earlier use of ActiveSizes.
            if (ActiveSizes.Length()!=5)
            {
                return false;
            }


            return true;
        }
        public override void CleanUp()
        {
            _doc.CloseAndDiscard();
        }
    }
}
