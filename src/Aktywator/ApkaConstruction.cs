using License;

namespace Aktywator
{
    /// <summary>
    /// Each class here passes the same IxlaBex and Ver2025 objects to the base constructor. Only
    /// the third argument, the module object, differs between them.
    /// </summary>
    public class IxlaBex2025Import : Apka
    {
        public IxlaBex2025Import() :
            base(new License.IxlaBex(), new Ver2025(), new IxlaBexImport())
        {
        }
    }
    public class IxlaBex2025LG : Apka
    {
        public IxlaBex2025LG() :
            base(new License.IxlaBex(), new Ver2025(), new IxlaBexLadiesGrids())
        {
        }
    }
    public class IxlaBex2025Plot : Apka
    {
        public IxlaBex2025Plot() :
            base(new License.IxlaBex(), new Ver2025(), new IxlaBexPlot())
        {
        }
    }
    /// <summary>
    /// Uses OblaTro, the same module the licence reader checks.
    /// </summary>
    public class IxlaBex2025Construction : Apka
    {
        public IxlaBex2025Construction() :
            base(new License.IxlaBex(), new Ver2025(), new OblaTro())
        {
        }
    }
}
