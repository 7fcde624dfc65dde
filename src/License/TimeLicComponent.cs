/*
 * Represents the time part of a license: TimeBoxedLic counts a number of days from an installation
 * date, and UnlimitedLic has no limit. Their hashes are what a code carries in its second part,
 * and CodeExploded tells the two apart by the first character.
 */
using System;

namespace License
{
    public abstract class TimeLicComponent : AppComponent
    {
    }

    public class TimeBoxedLic : TimeLicComponent
    {
        private int _licPeriod;
        /// <summary>
        /// Stays DateTime.MinValue until SetInstalationDate is called, so ExpirationDate is
        /// meaningful only after that call.
        /// </summary>
        private DateTime _installDate;

        public TimeBoxedLic()
        {
            _licPeriod = 0;
        }
        
        public TimeBoxedLic(int licPeriod)
        {
            _licPeriod = licPeriod;
        }

        public override string ToString()
        {
            return this.ExpirationDate().ToString("dd-MM-yyyy");
        }

        public DateTime ExpirationDate()
        {
            return (_installDate + new TimeSpan(_licPeriod,0,0,0));
        }

        public override string GetHash()
        {
            // A random letter from A to F followed by the period in at least three hex digits, so
            // 30 days gives something like "B01E".
            return Library.UIMath.DecToHex(new Random().Next(10, 16), 1) + _licPeriod.ToString("X3");
        }

        public TimeSpan getLicensePeriod()
        {
            return new TimeSpan(_licPeriod, 0, 0, 0);
        }

        public void SetInstalationDate(DateTime dt)
        {
            _installDate = dt;
        }
    }

    public class UnlimitedLic : TimeLicComponent
    {
        public override string GetHash()
        {
            // A random digit from 1 to 8 followed by three random hex digits from calHex(4095).
            return Library.UIMath.DecToHex(new Random().Next(1, 9), 1) + Library.Randomize.calHex(4095);
        }
        
        public override string ToString()
        {
            return "---";
        }
    }
}
