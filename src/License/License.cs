/*
 * Models a licensed product as an Apka holding three AppComponent parts: an AppName, an AppVer and
 * a module component. Each part gives a short code through GetHash and display text through
 * ToString; AppComponent's default hash is the empty string, which FullModule and the bare AppName
 * and AppVer classes inherit. AppVerFactory turns a year string back into a version object, while
 * Code and CodeComponent hold an activation code string and check its shape before it is read.
 * Apka's fields are set by one of three constructors and changed afterwards only through the
 * internal SetModule.
 */
using System;

namespace License
{
    /// <summary>
    /// Abstrakcja komponentu aplikacji ZW portf
    /// </summary>
    public abstract class AppComponent
    {
        /// <summary>
        /// HASH komponentu 
        /// </summary>
        public virtual string GetHash()
        {
            return "";
        }
    }

    /// <summary>
    /// Stały ciąg znaków będący komponentem aplikacji
    /// </summary>
    public class FixedValueAppComponent : AppComponent
    {
        /// <summary>
        /// Returned unchanged by GetHash; the parameterless constructor stores an empty string.
        /// </summary>
        private string _val;

        public FixedValueAppComponent()
        {
            _val = "";
        }

        /// <summary>
        /// Stored exactly as given, with no trimming; a null argument makes GetHash return null.
        /// </summary>
        public FixedValueAppComponent(string val)
        {
            _val = val;
        }

        public override string GetHash()
        {
            return _val;
        }
    }



    /// <summary>
    /// Komponent będący modułem aplikacji , topowe LT Lite Full
    /// </summary>
    public class ModuleComponent : AppComponent { }

    /// <summary>
    /// Pelna licencja typu full
    /// </summary>
    public class FullModule : ModuleComponent
    {
        /// <summary>
        /// Together with the inherited empty GetHash, a full module adds nothing to either the
        /// display text or the hash.
        /// </summary>
        public override string ToString()
        {
            return "";
        }
    }

    /// <summary>
    /// Podstawowa konfiguracja komponentow
    /// aplikacji ZW portf
    /// </summary>
    public class Apka
    {
        /// <summary>
        /// Protected so derived product types can read them; the shown derived types only fill them
        /// through the constructors.
        /// </summary>
        protected AppName _app;
        protected AppVer _ver;
        protected AppComponent _module;

        /// <summary>
        /// Copy cnstructor
        /// </summary>
        public Apka(Apka app)
        {
            // Copies references, not the component objects: the new Apka and app share the same
            // name, version and module instances, though a later SetModule on one replaces only
            // that one's field.
            this._app = app._app;
            this._ver = app._ver;
            this._module = app._module;
        }

        /// <summary>
        /// Konstruktor bez modułu domyślnie przyjmuje full
        /// </summary>
        public Apka(AppName app, AppVer ver)
        {
            this._app = app;
            this._ver = ver;
            // A new FullModule is created for each Apka built this way, so GetModule does not
            // return null for these objects.
            this._module = new FullModule();
        }

        /// <summary>
        /// Konstruktor całościowy 
        /// </summary>
        public Apka(AppName app,AppVer ver, AppComponent module)
        {
            // No argument is checked; a null module is stored and later returned by GetModule as
            // is.
            this._app = app;
            this._ver = ver;
            this._module = module;
        }

        /// <summary>
        /// Pobranie nazwy apki w sensie apki a nie modułu
        /// </summary>
        public AppName GetApp()
        {
            return _app;
        }

        /// <summary>
        /// Pobranie wersji apki
        /// </summary>
        public AppVer GetVersion()
        {
            return _ver;
        }

        /// <summary>
        /// Pobranie nazwy modułu
        /// </summary>
        public AppComponent GetModule()
        {
            return _module;
        }

        /// <summary>
        /// Internal, so only code in the same assembly can replace the module after construction.
        /// </summary>
        internal void SetModule(AppComponent appComponent)
        {
            _module = appComponent;
        }
    }

    /// <summary>
    /// Nazwa aplikacji ZW portf
    /// </summary>
    public class AppName : AppComponent
    {
    }

    /// <summary>
    /// ZW Traffic nazwa aplikacji
    /// </summary>
    public class ZWTraffic : AppName
    {
        /// <summary>
        /// Each AppName subclass returns a display name from ToString and one uppercase letter from
        /// GetHash; the letters shown are all distinct, so the letter alone tells the products
        /// apart.
        /// </summary>
        public override string ToString()
        {
            return "ZWTraffic";
        }

        public override string GetHash()
        {
            return "D";
        }
    }

    /// <summary>
    /// ZW Nesting nazwa aplikacji
    /// </summary>
    public class ZWNesting : AppName
    {
        public override string ToString()
        {
            return "ZWNesting";
        }

        public override string GetHash()
        {
            return "N";
        }
    }
    /// <summary>
    /// ZW Textile nazwa aplikacji
    /// </summary>
    public class IxlaBex : AppName
    {
        public override string ToString()
        {
            return "IxlaBex";
        }

        public override string GetHash()
        {
            return "L";
        }
    }

    /// <summary>
    /// ZW Toolbox nazwa aplikacji
    /// </summary>
    public class ZWToolbox : AppName
    {
        public override string ToString()
        {
            return "ZWToolbox";
        }

        public override string GetHash()
        {
            return "T";
        }
    }

    /// <summary>
    /// ZW Metric
    /// </summary>
    public class ZWMetric : AppName
    {
        public override string ToString()
        {
            return "ZWMetric";
        }

        public override string GetHash()
        {
            return "P";
        }
    }

    public class ZWBlocks : AppName
    {
        public override string ToString()
        {
            return "ZWBlocks";
        }

        public override string GetHash()
        {
            return "B";
        }
    }
    public class ZWGeo : AppName
    {
        public override string ToString()
        {
            return "ZWGeo";
        }

        public override string GetHash()
        {
            return "E";
        }
    }

    public class ZWDrill : AppName
    {
        public override string ToString()
        {
            return "ZWDrill";
        }

        public override string GetHash()
        {
            return "K";
        }
    }

    /// <summary>
    /// ZW Draft
    /// </summary>
    public class ZWDraft : AppName
    {
        public override string ToString()
        {
            return "ZWDraft";
        }

        public override string GetHash()
        {
            return "W";
        }
    }

    /// <summary>
    /// Group Manager
    /// </summary>
    public class ZWGroupManager : AppName
    {
        public override string ToString()
        {
            return "Group Manager";
        }

        public override string GetHash()
        {
            return "R";
        }
    }

    /// <summary>
    /// Block Manager
    /// </summary>
    public class ZWBlockManager : AppName
    {
        public override string ToString()
        {
            return "Block Manager";
        }

        public override string GetHash()
        {
            return "M";
        }
    }

    /// <summary>
    /// Abstrakcja wersji aplikacji ZW portf
    /// </summary>
    public class AppVer : AppComponent
    {
    }

    /// <summary>
    /// Version types return the four-digit year from ToString and its last two digits from GetHash,
    /// for example "2019" and "19".
    /// </summary>
    public class Ver2018 : AppVer
    {
        public override string ToString()
        {
            return "2018";
        }

        public override string GetHash()
        {
            return "18";
        }
    }

    public class Ver2019 : AppVer
    {
        public override string ToString()
        {
            return "2019";
        }

        public override string GetHash()
        {
            return "19";
        }
    }

    public class Ver2020 : AppVer
    {
        public override string ToString()
        {
            return "2020";
        }

        public override string GetHash()
        {
            return "20";
        }
    }

    public class Ver2021 : AppVer
    {
        public override string ToString()
        {
            return "2021";
        }

        public override string GetHash()
        {
            return "21";
        }
    }

    public class Ver2022 : AppVer
    {
        public override string ToString()
        {
            return "2022";
        }

        public override string GetHash()
        {
            return "22";
        }
    }

    public class Ver2023 : AppVer
    {
        public override string ToString()
        {
            return "2023";
        }

        public override string GetHash()
        {
            return "23";
        }
    }

    public class Ver2024 : AppVer
    {
        public override string ToString()
        {
            return "2024";
        }

        public override string GetHash()
        {
            return "24";
        }
    }

    public class Ver2025 : AppVer
    {
        /// <summary>
        /// The constructor is protected, so only a derived class can create a Ver2025; new
        /// Ver2025() elsewhere does not compile.
        /// </summary>
        protected Ver2025()
        { }

        public override string ToString()
        {
            return "2025";
        }

        public override string GetHash()
        {
            return "25";
        }
    }

    public class Ver2026 : AppVer
    {
        public Ver2026() { }

        public override string ToString()
        {
            return "2026";
        }

        public override string GetHash()
        {
            return "26";
        }
    }

    public class Ver2027 : AppVer
    {
        public Ver2027() { }

        public override string ToString()
        {
            return "2027";
        }

        public override string GetHash()
        {
            return "27";
        }
    }

    /// <summary>
    /// Fabryka wersji apki ZW portf
    /// </summary>
    public class AppVerFactory
    {
        /// <summary>
        /// Compares ver with each version's ToString by exact, case-sensitive ordinal match,
        /// building a new instance for each test: "2021" fails the 2019 and 2020 tests and returns
        /// a new Ver2021. Strings such as " 2021", "21" or any year other than 2019 to 2024 and
        /// 2026 reach the else branch and throw; a null ver throws NullReferenceException at the
        /// first Equals.
        /// </summary>
        public static AppVer FromString(string ver)
        {
            if (ver.Equals(new Ver2019().ToString()))
                return new Ver2019();
            else if (ver.Equals(new Ver2020().ToString()))
                return new Ver2020();
            else if (ver.Equals(new Ver2021().ToString()))
                return new Ver2021();
            else if (ver.Equals(new Ver2022().ToString()))
                return new Ver2022();
            else if (ver.Equals(new Ver2023().ToString()))
                return new Ver2023();
            else if (ver.Equals(new Ver2024().ToString()))
                return new Ver2024();
            else if (ver.Equals(new Ver2026().ToString()))
                return new Ver2026();
            else
                throw new Exception("Niepoprawna wersja ");
        }
    }

    /// <summary>
    /// Abstrakcja Kodu aktywacyjnego
    /// połączonego z ZW portf
    /// </summary>
    public class Code
    {
        /// <summary>
        /// Public and not readonly, so assigning it changes how IsValid splits every Code.
        /// </summary>
        public static string SEPARATOR = "-";
        protected string _code;

        public Code()
        {
            _code = "";
        }

        public Code(Code code)
        {
            _code = code._code;
        }

        /// <summary>
        /// Spaces and tabs are removed anywhere in the code, so "AB - CD" is stored as "AB-CD";
        /// other whitespace such as newlines stays, and a null code throws at the first Replace.
        /// </summary>
        public Code(string code)
        {
            _code = code;
            _code = _code.Replace(" ", "");
            _code = _code.Replace("\t", "");
        }

        public override string ToString()
        {
            return _code;
        }

        /// <summary>
        /// Test poprawności struktury coda
        /// </summary>
        public virtual bool IsValid()
        {
            // Needs at least four pieces after splitting on each character of SEPARATOR: "A-B-C-D"
            // gives 4 and passes, "A-B-C" gives 3 and fails. Empty pieces count, so "---" also
            // gives 4 and passes.
            if (_code.Length == 0)
                return false;
            if (_code.Split(SEPARATOR.ToCharArray())
                .Length < 4)
                return false;

            return true;
        }
    }

    /// <summary>
    /// Składowa podstawowego kodu zawierajacy informacje o typie
    /// rodzajem licencji LT LITE FULL
    /// </summary>
    public class CodeComponent : AppComponent
    {
        /// <summary>
        /// The parameterless constructor wraps an empty string.
        /// </summary>
        CodeExploded _code;

        public CodeComponent() { _code = new CodeExploded(""); }
        public CodeComponent(string theCode) { _code = new CodeExploded(theCode); }

        public LicTypes GetLicType()
        {
            // Validity is checked before delegating, so an invalid code yields a new LicUnknown
            // without asking _code for its type.
            if (!_code.IsValid()) return new LicUnknown();

            return _code.GetLicType();
        }

        /// <summary>
        /// Unlike GetLicType, this does not check IsValid first, so the result for an invalid code
        /// comes straight from _code.
        /// </summary>
        public TimeLicComponent GetTime()
        {
            return _code.GetTime();
        }

        public override string ToString()
        {
            return _code.ToString();
        }
    }
}
