/*
 * Each class checks one license year. IsActive builds a LicenseReader for an Apka that combines
 * the IxlaBex product, a year class and OblaTro. It runs Check and returns true only when the
 * resulting state is an ActiveState.
 */
using UserPC;
using License;


namespace IxlaBex
{
    class IxlaBex_Construction_2020
    {
        internal static bool IsActive()
        {
            var license = new UserPC.LicenseReader(new License.Apka(new License.IxlaBex(), new License.Ver2020(), new License.OblaTro()));
            license.Check();
            // Check has to run before GetState is read, and any state other than ActiveState
            // counts as inactive.
            if (license.GetState() is License.ActiveState)
            {
                return true;
            }
            return false;
        }
    }
    class IxlaBex_Construction_2023
    {
        static bool IsActive()
        {
            var license = new UserPC.LicenseReader(new License.Apka(new License.IxlaBex(), new License.Ver2023(), new License.OblaTro()));
            license.Check();
            if (license.GetState() is License.ActiveState)
            {
                return true;
            }
            return false;
        }
    }
    class IxlaBex_Construction_2024
    {
        internal static bool IsActive()
        {
            var license = new UserPC.LicenseReader(new License.Apka(new License.IxlaBex(), new License.Ver2024(), new License.OblaTro()));
            license.Check();
            if (license.GetState() is License.ActiveState)
            {
                return true;
            }
            return false;
        }
    }
}
