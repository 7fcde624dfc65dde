/*
 * Parses a license code into typed components and checks its checksum. The code splits on
 * SEPARATOR into four parts: a seed, a time part, a license part and a checksum. explode turns
 * them into an ordered element list (seed, time, license type, application, version, optional
 * module, checksum) that GetLicType, GetTime and GetApp read. IsValid instead recomputes the
 * checksum from the raw parts with HashPartCalculator and compares it with the last part.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace License
{
    public class CodeExploded : Code
    {
        /// <summary>
        /// Built lazily by explode and null until the first lookup; GetApp rebuilds it on every
        /// call.
        /// </summary>
        private List<AppComponent> _elems;

        public CodeExploded(string theCode) : base(theCode) { }
        public CodeExploded(Code theCode) : base(theCode) { }

        public LicTypes GetLicType()
        {
            if (_elems == null) explode();
            // The first LicTypes element wins; when the type letter matched nothing, that element
            // is already a LicUnknown.
            foreach (AppComponent item in _elems)
                if (item is LicTypes) return (LicTypes)item;
            return new LicUnknown();
        }

        public TimeLicComponent GetTime()
        {
            if (_elems == null)
                explode();
            foreach (AppComponent item in _elems)
                if (item is TimeLicComponent) return (TimeLicComponent)item;

            // Reached only when the list holds no time element.
            return new UnlimitedLic();
        }

        private void explode()
        {
            _elems = new List<AppComponent>();
            // Every character of SEPARATOR acts as a split point.
            string[] args = _code.Split(SEPARATOR.ToCharArray());

            if (args.Length == 0) return;    //empty code
            _elems.Add(new FixedValueAppComponent(args[0]));
            // A code with fewer than four parts throws IndexOutOfRangeException here or below,
            // leaving _elems partly filled.
            _elems.Add(encodeTimeLicense(args[1]));
            string licensePart = args[2];
            // The license part is positional: char 0 is the license type, char 1 the application,
            // chars 2 and 3 the version, and anything after char 3 the module, so it needs at
            // least four characters.
            _elems.Add(explodeLicType(licensePart[0].ToString()));
            _elems.Add(explodeApplication(licensePart[1].ToString()));
            _elems.Add(explodeVersion(licensePart.Substring(2, 2)));
            if (licensePart.Length > 4)
                _elems.Add(explodeModule(licensePart.Substring(4)));
            // The checksum stays last, so its index is 5 without a module and 6 with one.
            _elems.Add(new FixedValueAppComponent(args[3]));

        }

        public Apka GetApp()
        {
            // Always re-parses, discarding any list built by an earlier lookup.
            explode();
            // Index 3 must hold the application and index 4 the version taken from the license
            // part; anything else is reported as an invalid code.
            if (_elems.Count < 5) throw new Exception("invalid code");
            if (!(_elems[3] is AppName)) throw new Exception("invalid code");
            AppName appName = (AppName)_elems[3];
            if (!(_elems[4] is AppVer)) throw new Exception("invalid code");
            AppVer ver = (AppVer)_elems[4];
            Apka app = new Apka(appName, ver);
            if (_elems.Count() > 5)
            {
                // Index 5 is the module when the license part had one and the checksum element
                // otherwise, so this type check decides whether a module is attached.
                if (_elems[5] is ModuleComponent)
                    app.SetModule(_elems[5]);
            }
            return app;
        }

        public TimeLicComponent encodeTimeLicense(string hash)
        {
            // The first character separates the two kinds: UnlimitedLic hashes start with a random
            // digit from 1 to 8, and TimeBoxedLic hashes start with a random letter from A to F.
            // For a time part such as "C01E", the remaining hex 01E gives a 30-day period.
            if (IsDigit(hash[0]))
                return new UnlimitedLic();
            return new TimeBoxedLic((int)Library.UIMath.HexToDec(hash.Substring(1)));
        }

        private bool IsDigit(char sign)
        {
            // The strict comparisons accept only '1' to '8', the same range from which
            // UnlimitedLic.GetHash draws its first digit.
            if (sign > '0' && sign < '9')
                return true;
            else
                return false;
        }

        private AppComponent explodeLicType(string hash)
        {
            // Compares the single type letter with each type's hash (K, E, R, T, C) in turn; an
            // unmatched letter yields LicUnknown.
            if (hash.Equals(new LicCommercial().GetHash()))
                return new LicCommercial();
            if (hash.Equals(new LicEdu().GetHash()))
                return new LicEdu();
            if (hash.Equals(new LicReseller().GetHash()))
                return new LicReseller();
            if (hash.Equals(new LicTest().GetHash()))
                return new LicTest();
            if (hash.Equals(new LicTime().GetHash()))
                return new LicTime();
            return new LicUnknown();

        }

        private AppComponent explodeApplication(string hash)
        {
            // Compares the single application letter with each application's hash in this order,
            // and the first match wins; an unmatched letter yields a FixedValueAppComponent built
            // with no value.
            if (hash.Equals(new ZWTraffic().GetHash()))
                return new ZWTraffic();
            if (hash.Equals(new IxlaBex().GetHash()))
                return new IxlaBex();
            if (hash.Equals(new ZWNesting().GetHash()))
                return new ZWNesting();
            if(hash.Equals(new ZWToolbox().GetHash()))
                return new ZWToolbox();
            if(hash.Equals(new ZWMetric().GetHash()))
                return new ZWMetric();
            if(hash.Equals(new ZWGeo().GetHash()))
                return new ZWGeo();
            if(hash.Equals(new ZWDraft().GetHash()))
                return new ZWDraft();
            if(hash.Equals(new ZWDrill().GetHash()))
                return new ZWDrill();
            if(hash.Equals(new ZWBlocks().GetHash()))
                return new ZWBlocks();
            if(hash.Equals(new ZWBlockManager().GetHash()))
                return new ZWBlockManager();
            if(hash.Equals(new ZWGroupManager().GetHash()))
                return new ZWGroupManager();
            
            return new FixedValueAppComponent();
        }

        private AppComponent explodeVersion(string hash)
        {
            // Compares the two-character version code in turn; an unmatched code is kept as a
            // FixedValueAppComponent holding the raw characters.
            if (hash.Equals(new Ver2018().GetHash()))
                return new Ver2018();
            if (hash.Equals(new Ver2019().GetHash()))
                return new Ver2019();
            if (hash.Equals(new Ver2020().GetHash()))
                return new Ver2020();
            if (hash.Equals(new Ver2021().GetHash()))
                return new Ver2021();
            if (hash.Equals(new Ver2022().GetHash()))
                return new Ver2022();
            if (hash.Equals(new Ver2023().GetHash()))
                return new Ver2023();
            if (hash.Equals(new Ver2024().GetHash()))
                return new Ver2024();
            if (hash.Equals(new Ver2026().GetHash()))
                return new Ver2026();
            if (hash.Equals(new Ver2027().GetHash()))
                return new Ver2027();
            return new FixedValueAppComponent(hash);
        }
        
        private AppComponent explodeModule(string hash)
        {
            // The module characters are kept verbatim and are not mapped to a ModuleComponent.
            return new FixedValueAppComponent(hash);
        }



        public override bool IsValid()
        {
            // The base class check runs first, and the checksum is computed only for codes it
            // accepts.
            if (base.IsValid() == false)
                return false;
            // The checksum is recomputed from the seed, time and license parts and must equal the
            // code's final part exactly, as a string.
            HashPartCalculator obliczacz = new HashPartCalculator(this._code);
            string[] args = _code.Split(SEPARATOR.ToCharArray());
            if (obliczacz.GetHash() != args.Last())
                return false;
            return true;
        }

        public void Validate()
        {
            // An empty code is reported with its own error, separate from a code that fails
            // IsValid.
            if (_code.Length == 0) throw new EmptyCodeError();
            if (!IsValid()) throw new InvalidCodeError();
        }

    }
}
