/*
 * Declares the ILicense contract and a LicenseReader subclass preset to the IxlaBex product with
 * Ver2027 and OblaTro.
 */
using UserPC;

using License;

namespace License
{
    public interface ILicense
    {
        bool IsActive();
    }
}

namespace IxlaBex
{
    class IxlaBex2027License : UserPC.LicenseReader
    {
        public IxlaBex2027License() : base(new License.Apka(new License.IxlaBex(), new Ver2027(), new License.OblaTro()))
        {
        }
    }
}
