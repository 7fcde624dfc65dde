using ZwSoft.ZwCAD.Runtime;

using ZWLibrary;

namespace IxlaBex
{
    /// <summary>
    /// Base of the module's commands: every command starts behind the module's licence check.
    /// </summary>
    public abstract class Command
    {
        protected Command()
        {
        }

        protected virtual ErrorStatus Initialize()
        {
            var license = new IxlaBex2027License();
            license.Check();
            if (!license.IsActive())
            {
                ZWPrinter.Print("The module's licence is not active.");
                return ErrorStatus.NotApplicable;
            }
            return ErrorStatus.OK;
        }
    }
}
