/*
 * Gives the base LicenseReader one fixed Apka, built from new License.IxlaBex, Ver2026 and OblaTro
 * instances.
 */
using UserPC;
using License;

namespace IxlaBex
{
    class IxlaBex2026License : UserPC.LicenseReader
    {
        public IxlaBex2026License() : base(new Apka(new License.IxlaBex(), new Ver2026(), new OblaTro())) { }
    }
}
