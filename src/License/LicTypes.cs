/*
 * Defines the license kinds, each identified by the one-letter code that CodeExploded compares
 * with the first character of a code's license part.
 */
namespace License
{
    public abstract class LicTypes : AppComponent { }

    public class LicCommercial : LicTypes
    {
        public override string GetHash()
        {
            return "K";
        }
    }

    public class LicReseller : LicTypes
    {
        public override string GetHash()
        {
            return "R";
        }
    }

    public class LicEdu : LicTypes
    {
        public override string GetHash()
        {
            return "E";
        }
    }

    public class LicTime : LicTypes
    {
        /// <summary>
        /// The period is set at construction, but GetHash ignores it, so every LicTime encodes as
        /// "C".
        /// </summary>
        private int _licPeriod;

        public LicTime()
        {
            _licPeriod = 0;
        }

        public LicTime(int licPeriod)
        {
            _licPeriod = licPeriod;
        }

        public override string GetHash()
        {
            return "C";
        }
    }

    public class LicTest : LicTypes
    {
        public override string GetHash()
        {
            return "T";
        }
    }

    /// <summary>
    /// Has no hash override; CodeExploded returns it when the type letter matches none of the other
    /// kinds.
    /// </summary>
    public class LicUnknown : LicTypes { }

}
