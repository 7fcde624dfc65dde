/*
 * Prompts the user to pick a single curve entity and keeps the prompt result, which exposes the
 * picked point and the object id.
 */
using ZwSoft.ZwCAD.ApplicationServices;
using ZwSoft.ZwCAD.DatabaseServices;
using ZwSoft.ZwCAD.EditorInput;
using ZwSoft.ZwCAD.Geometry;
using ZwSoft.ZwCAD.Runtime;

namespace ZWLibrary
{
    public class CurveSelector
    {
        private PromptEntityResult _res;
        private PromptEntityOptions _opt;

        public CurveSelector(string prompt, string rejectedMessage)
        {
            _opt = new PromptEntityOptions(prompt);
            _opt.SetRejectMessage(rejectedMessage);
            // A pick that fails the allowed-class test is refused with the reject message, and the
            // prompt repeats.
            _opt.AddAllowedClass(typeof(Curve), true);
        }

        internal ErrorStatus Evaluate()
        {
            Document doc = Application.DocumentManager.MdiActiveDocument;

            while (true)
            {
                _res = doc.Editor.GetEntity(_opt);
                if (_res.Status == PromptStatus.OK)
                    return ErrorStatus.OK;
                // A cancelled prompt is reported as InvalidInput.
                if (_res.Status == PromptStatus.Cancel)
                    return ErrorStatus.InvalidInput;
                //else zla selekcja -> sprobuj znow.
            }
        }

        public Point3d PickedPoint
        {
            // Valid only after Evaluate has returned OK; before the first Evaluate, _res is null.
            get { return _res.PickedPoint; }
        }

        public ObjectId Selected
        {
            get { return _res.ObjectId; }
        }
    }
}
