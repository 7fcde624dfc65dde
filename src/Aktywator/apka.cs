/*
 * Defines one concrete Apka type per product, release year and module combination, each a
 * constructor-only class that passes fixed component objects to an Apka base constructor. Each
 * constructor creates new component instances, so two objects built from these types never share a
 * component reference. Types that pass three arguments set the module explicitly; those that pass
 * two (ZWNesting2020, the ZWGeo types, GM2020 and the BM types) use the base constructor that
 * installs a FullModule. The 2026 variants have private constructors, so code outside each class
 * cannot create them with new.
 */
using License;

namespace Aktywator
{
    using IxlaBex = License.IxlaBex;
    /// <summary>
    /// Pairs the ZWTraffic name with the 2019 version and a ZWTrafficLT module; the alias inside
    /// the namespace makes IxlaBex here resolve to License.IxlaBex.
    /// </summary>
    public class ZWTraffic2019LT : Apka
    {
        public ZWTraffic2019LT()
            : base(new ZWTraffic(), new Ver2019(), new ZWTrafficLT())
        {

        }
    }

    public class ZWTraffic2020LT : Apka
    {
        public ZWTraffic2020LT()
            : base(new ZWTraffic(), new Ver2020(), new ZWTrafficLT())
        {

        }
    }

    /// <summary>
    /// No module is passed, so the two-argument base constructor supplies a FullModule, whose
    /// ToString and GetHash both give an empty string.
    /// </summary>
    public class ZWNesting2020 : Apka
    {
        public ZWNesting2020()
            : base(new ZWNesting(), new Ver2020())
        {

        }
    }

    /// <summary>
    /// The IxlaBex types form a grid of year by module: Construction uses OblaTro, Plot uses
    /// IxlaBexPlot, LG uses IxlaBexLadiesGrids and Import uses IxlaBexImport, for the years 2019 to
    /// 2024, 2026 and 2027.
    /// </summary>
    public class IxlaBex2019Construction : Apka
    {
        public IxlaBex2019Construction()
            : base(new IxlaBex(), new Ver2019(), new OblaTro())
        {

        }
    }
    public class IxlaBex2020Construction : Apka
    {
        public IxlaBex2020Construction()
            : base(new IxlaBex(), new Ver2020(), new OblaTro())
        {

        }
    }

    public class IxlaBex2021Construction : Apka
    {
        public IxlaBex2021Construction()
            : base(new IxlaBex(), new Ver2021(), new OblaTro())
        {

        }
    }

    public class IxlaBex2022Construction : Apka
    {
        public IxlaBex2022Construction()
            : base(new IxlaBex(), new Ver2022(), new OblaTro())
        {

        }
    }

    public class IxlaBex2023Construction : Apka
    {
        public IxlaBex2023Construction()
            : base(new IxlaBex(), new Ver2023(), new OblaTro())
        {

        }
    }

    public class IxlaBex2024Construction : Apka
    {
        public IxlaBex2024Construction()
            : base(new IxlaBex(), new Ver2024(), new OblaTro())
        {

        }
    }

    /// <summary>
    /// Same name and years as the Construction series; only the third argument changes, so
    /// GetModule is the only getter whose result differs between a Plot and a Construction type of
    /// the same year.
    /// </summary>
    public class IxlaBex2019Plot : Apka
    {
        public IxlaBex2019Plot()
            : base(new IxlaBex(), new Ver2019(), new IxlaBexPlot())
        {

        }
    }
    public class IxlaBex2020Plot : Apka
    {
        public IxlaBex2020Plot()
            : base(new IxlaBex(), new Ver2020(), new IxlaBexPlot())
        {

        }
    }

    public class IxlaBex2021Plot : Apka
    {
        public IxlaBex2021Plot()
            : base(new IxlaBex(), new Ver2021(), new IxlaBexPlot())
        {

        }
    }

    public class IxlaBex2022Plot : Apka
    {
        public IxlaBex2022Plot()
            : base(new IxlaBex(), new Ver2022(), new IxlaBexPlot())
        {

        }
    }

    public class IxlaBex2023Plot : Apka
    {
        public IxlaBex2023Plot()
            : base(new IxlaBex(), new Ver2023(), new IxlaBexPlot())
        {

        }
    }

    public class IxlaBex2024Plot : Apka
    {
        public IxlaBex2024Plot()
            : base(new IxlaBex(), new Ver2024(), new IxlaBexPlot())
        {

        }
    }

    /// <summary>
    /// For this type GetApp().GetHash() gives "L" and GetVersion().GetHash() gives "19"; the module
    /// part comes from IxlaBexLadiesGrids.
    /// </summary>
    public class IxlaBex2019LG : Apka
    {
        public IxlaBex2019LG()
            : base(new IxlaBex(), new Ver2019(), new IxlaBexLadiesGrids())
        {

        }
    }

    public class IxlaBex2020LG : Apka
    {
        public IxlaBex2020LG()
            : base(new IxlaBex(), new Ver2020(), new IxlaBexLadiesGrids())
        {

        }
    }

    public class IxlaBex2021LG : Apka
    {
        public IxlaBex2021LG()
            : base(new IxlaBex(), new Ver2021(), new IxlaBexLadiesGrids())
        {

        }
    }

    public class IxlaBex2022LG : Apka
    {
        public IxlaBex2022LG()
            : base(new IxlaBex(), new Ver2022(), new IxlaBexLadiesGrids())
        {

        }
    }

    public class IxlaBex2023LG : Apka
    {
        public IxlaBex2023LG()
            : base(new IxlaBex(), new Ver2023(), new IxlaBexLadiesGrids())
        {

        }
    }

    public class IxlaBex2024LG : Apka
    {
        public IxlaBex2024LG()
            : base(new IxlaBex(), new Ver2024(), new IxlaBexLadiesGrids())
        {

        }
    }

    /// <summary>
    /// The Import series keeps the same name and version objects as the other IxlaBex series and
    /// swaps in IxlaBexImport as the module.
    /// </summary>
    public class IxlaBex2019Import : Apka
    {
        public IxlaBex2019Import()
            : base(new IxlaBex(), new Ver2019(), new IxlaBexImport())
        {

        }
    }

    public class IxlaBex2020Import : Apka
    {
        public IxlaBex2020Import()
            : base(new IxlaBex(), new Ver2020(), new IxlaBexImport())
        {

        }
    }

    public class IxlaBex2021Import : Apka
    {
        public IxlaBex2021Import()
            : base(new IxlaBex(), new Ver2021(), new IxlaBexImport())
        {

        }
    }

    public class IxlaBex2022Import : Apka
    {
        public IxlaBex2022Import()
            : base(new IxlaBex(), new Ver2022(), new IxlaBexImport())
        {

        }
    }

    public class IxlaBex2023Import : Apka
    {
        public IxlaBex2023Import()
            : base(new IxlaBex(), new Ver2023(), new IxlaBexImport())
        {

        }
    }

    public class IxlaBex2024Import : Apka
    {
        public IxlaBex2024Import()
            : base(new IxlaBex(), new Ver2024(), new IxlaBexImport())
        {

        }
    }

    /// <summary>
    /// ZWGeo types pass no module, so each carries a FullModule, and the name hash is "E".
    /// </summary>
    public class ZWGeo2020 : Apka
    {
        public ZWGeo2020()
            : base(new ZWGeo(), new Ver2020())
        {

        }
    }

    public class ZWGeo2021 : Apka
    {
        public ZWGeo2021()
            : base(new ZWGeo(), new Ver2021())
        {

        }
    }

    public class ZWGeo2022 : Apka
    {
        public ZWGeo2022()
            : base(new ZWGeo(), new Ver2022())
        {

        }
    }

    /// <summary>
    /// ZWGroupManager's ToString is "Group Manager" with a space, so display text for this type
    /// differs from its class name.
    /// </summary>
    public class GM2020 : Apka
    {
        public GM2020()
            : base(new ZWGroupManager(), new Ver2020())
        {

        }
    }

    /// <summary>
    /// The BM series repeats ZWBlockManager (hash "M") across 2020 to 2024, always with the default
    /// FullModule.
    /// </summary>
    public class BM2020 : Apka
    {
        public BM2020()
            : base(new ZWBlockManager(), new Ver2020())
        {

        }
    }

    public class BM2021 : Apka
    {
        public BM2021()
            : base(new ZWBlockManager(), new Ver2021())
        {

        }
    }

    public class BM2022 : Apka
    {
        public BM2022()
            : base(new ZWBlockManager(), new Ver2022())
        {

        }
    }

    public class BM2023 : Apka
    {
        public BM2023()
            : base(new ZWBlockManager(), new Ver2023())
        {

        }
    }

    public class BM2024 : Apka
    {
        public BM2024()
            : base(new ZWBlockManager(), new Ver2024())
        {

        }
    }

    /// <summary>
    /// The constructor is private, so new IxlaBex2026Import() compiles only inside this class.
    /// </summary>
    public class IxlaBex2026Import : Apka
    {
        private IxlaBex2026Import()
            : base(new IxlaBex(), new Ver2026(), new IxlaBexImport())
        {
        }
    }

    public class IxlaBex2026LG : Apka
    {
        private IxlaBex2026LG()
            : base(new IxlaBex(), new Ver2026(), new IxlaBexLadiesGrids())
        {
        }
    }

    public class IxlaBex2026Plot : Apka
    {
        private IxlaBex2026Plot()
            : base(new IxlaBex(), new Ver2026(), new IxlaBexPlot())
        {
        }
    }

    public class IxlaBex2026Construction : Apka
    {
        private IxlaBex2026Construction()
            : base(new IxlaBex(), new Ver2026(), new OblaTro())
        {
        }
    }

    /// <summary>
    /// From 2027 the constructors are public again; Ver2027 gives "2027" from ToString and "27"
    /// from GetHash.
    /// </summary>
    public class IxlaBex2027Import : Apka
    {
        public IxlaBex2027Import()
            : base(new IxlaBex(), new Ver2027(), new IxlaBexImport())
        {
        }
    }

    public class IxlaBex2027LG : Apka
    {
        public IxlaBex2027LG()
            : base(new IxlaBex(), new Ver2027(), new IxlaBexLadiesGrids())
        {
        }
    }

    public class IxlaBex2027Plot : Apka
    {
        public IxlaBex2027Plot()
            : base(new IxlaBex(), new Ver2027(), new IxlaBexPlot())
        {
        }
    }

    public class IxlaBex2027Construction : Apka
    {
        public IxlaBex2027Construction()
            : base(new IxlaBex(), new Ver2027(), new OblaTro())
        {
        }
    }
}
