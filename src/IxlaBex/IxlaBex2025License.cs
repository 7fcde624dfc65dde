using UserPC;

namespace IxlaBex
{
    class IxlaBex2025License :LicenseReader
    {
        /// <summary>
        /// This constructor is private, so only code inside this class can create an instance.
        /// </summary>
        private IxlaBex2025License() :
            base(new License.Apka(new License.IxlaBex(), new License.Ver2025(), new License.OblaTro()))
        {

        }
    }
}
