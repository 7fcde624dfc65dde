/*
 * Reads the stored license for one application, version and module from the local machine registry
 * and turns it into a license type, state and expiration. Check runs the sequence: read the code,
 * read the installation date, then decode both; the getters only return what the last Check left.
 * When the module's own license is not active, Check retries once under FullModule and adopts that
 * result, so a full-package license also covers single modules.
 */
using License;
using System;
using UserPC;
using Library;

namespace UserPC
{
    public class LicenseReader : Apka, ILicense
    {
        private LicTypes _lictype;
        private LicenseStateComponent _licstate;
        private TimeLicComponent _licexpiration;
        private CodeComponent _code;
        private DateTime _instalationDate;

        /// <summary>
        /// Starts unchecked: unknown type and state, unlimited expiration and an empty code.
        /// </summary>
        public LicenseReader(Apka app) : base(app)
        {
            _licstate = new UnKnownState();
            _code = new CodeComponent();
            _lictype = new LicUnknown();
            _licexpiration = new UnlimitedLic();
        }

        public LicTypes GetLicType()
        {
            return _lictype;
        }

        public LicenseStateComponent GetState()
        {
            return _licstate;
        }

        public TimeLicComponent GetExpirationDate()
        {
            return _licexpiration;
        }

        public CodeComponent GetCode()
        {
            return _code;
        }

        public void Check()
        {
            readTheCode();
            readInstalationDate();
            encodeLic();
            // An active license for the requested module ends the check.
            if (_licstate.IsActive())
                return;
            // Stops the recursion, because the nested reader below already has FullModule and
            // returns here.
            if (_module is FullModule)
                return;
            // The copy keeps this reader's application and version but checks them under
            // FullModule.
            LicenseReader reader = new LicenseReader(this);
            reader._module = new FullModule();
            reader.Check();

            // Only the type, state, expiration and code are taken over; the installation date
            // stays the one read for this module.
            _lictype = reader._lictype;
            _licstate = reader._licstate;
            _licexpiration = reader._licexpiration;
            _code = reader._code;
        }

        private void readTheCode()
        {
            string kod;
            try
            {
                // The value named "c" is looked up under the application key first and then under
                // the module key.
                kod = Rejestr.Read(getRegAppPath(), "c");
                if (String.IsNullOrEmpty(kod))
                    kod = Rejestr.Read(getRegModulePath(), "c");
                _code = new CodeComponent(kod);
            }
            catch (Exception ex)
            {
                // Missing keys and bad codes are only written to the console, and _code keeps its
                // previous value.
                Console.WriteLine(ex.Message);
            }

        }

        private string getRegAppPath()
        {
            // The registry subkey is built from the application and version names under a fixed
            // SOFTWARE key.
            return "SOFTWARE\\BRAMETIX\\" + _app.ToString() + "\\" + _ver.ToString();
        }

        private string getRegModulePath()
        {
            string regApp = getRegAppPath();
            string modul = _module.ToString();
            if (String.IsNullOrEmpty(modul))
                return regApp;
            // Here the module name is joined directly to the application path, while getRegPath
            // inserts a backslash before it.
            return regApp + modul;
        }

        private LicenseStateComponent GetLicState()
        {
            return _licstate;
        }

        private TimeLicComponent GetTimeLic()
        {
            return _licexpiration;
        }

        private string getRegPath()
        {
            string regPath = "SOFTWARE\\BRAMETIX\\" + _app.ToString() + "\\" + _ver.ToString();
            // An empty module name leaves the path at the application and version key.
            if (_module.ToString().Length != 0)
                regPath += "\\" + _module.ToString();
            return regPath;
        }

        private void readInstalationDate()
        {
            string dataTworzeniaWersji;
            try
            {
                // The installation date is stored in the value "t"; parse failures are caught
                // together with registry errors.
                dataTworzeniaWersji = Rejestr.Read(getRegPath(), "t");
                encodeInstalationDate(dataTworzeniaWersji);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        private void encodeInstalationDate(string instalationDate)
        {
            // The stored text is hex written in reverse; after reversing and parsing it, the
            // decimal value holds year*10000 + month*100 + day.
            instalationDate = UI_String.Reverse(instalationDate);
            long temp = UIMath.HexToDec(instalationDate);
            int rok = Convert.ToInt32(temp / 10000);
            int miesiac = Convert.ToInt32((temp % 10000) / 100);
            int dzien = (int)(temp % 100);
            // An invalid month or day throws ArgumentOutOfRangeException, which
            // readInstalationDate catches, so the previous date is kept.
            this._instalationDate = new DateTime(rok, miesiac, dzien, 0, 0, 0);
        }

        private void encodeLic()
        {
            // An unknown license type leaves state and expiration unchanged, which right after
            // construction means UnKnownState.
            _lictype = _code.GetLicType();
            if (_lictype is LicUnknown) return;

            CodeExploded code2 = new CodeExploded(this._code.ToString());
            // When checking the full package, the code itself must name FullModule as its module,
            // so a single-module code is refused. GetApp throws on a malformed code, and that
            // exception leaves Check.
            if (_module is FullModule && !(code2.GetApp().GetModule() is FullModule)) return;
            _licexpiration = _code.GetTime();

                if (_licexpiration is TimeBoxedLic)
                {
                    TimeBoxedLic lic = (TimeBoxedLic)_licexpiration;
                    // The expiry is the installation date plus the licensed days, so the date must
                    // be set before any comparison.
                    lic.SetInstalationDate(_instalationDate);

                    TimeSpan expirationTime = lic.getLicensePeriod();
                    if (DateTime.UtcNow > lic.ExpirationDate())
                    {
                        _licstate = new ExpiredState();
                        return;
                    }

                    // During the last 15 days before expiry, the license is flagged as expiring
                    // but stays active.
                    if (DateTime.UtcNow > (lic.ExpirationDate() - new TimeSpan(15, 0, 0, 0)))
                        _licstate = new ExpiringState();
                    else
                        _licstate = new ActiveState();
                    return;
                }
                // A license with no time limit is active as soon as its type is known.
                _licstate = new ActiveState();
        }

        public DateTime GetInstalationDate()
        {
            // Re-runs the whole Check, including the registry reads, on every call.
            Check();
            return this._instalationDate;
        }

        public bool IsActive()
        {
            // Reports the state left by the last Check without checking again.
            return this._licstate.IsActive();
        }
    }
}
