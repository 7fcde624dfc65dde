using Aktywator;
using System.Security;
using System.Security.Cryptography;
using System.Windows.Forms;




using ZwSoft.ZwCAD.DatabaseServices;
using ZwSoft.ZwCAD.Geometry;
using ZwSoft.ZwCAD.EditorInput;

using License;






namespace Aktywator
{
    using IxlaBex = License.IxlaBex;
    /// <summary>
    /// Each entry binds one product to one release by passing the product first and the version
    /// second to Apka's constructor. Both objects are created anew for every instance, so no two
    /// entries share a product or version object. Supporting another release means adding a class
    /// with the matching Ver type.
    /// </summary>
    public class ZWTraffic2018 : Apka
    {
        public ZWTraffic2018() : base(new ZWTraffic(), new Ver2018()) { }
    }
    public class ZWTraffic2019 : Apka
    {
        public ZWTraffic2019() : base(new ZWTraffic(), new Ver2019()) { }
    }
    public class ZWTraffic2020 : Apka
    {
        public ZWTraffic2020() : base(new ZWTraffic(), new Ver2020()) { }
    }
    public class ZWTraffic2021 : Apka
    {
        public ZWTraffic2021() : base(new ZWTraffic(), new Ver2021()) { }
    }
    public class ZWTraffic2022 : Apka
    {
        public ZWTraffic2022() : base(new ZWTraffic(), new Ver2022()) { }
    }
    public class ZWTraffic2023 : Apka
    {
        public ZWTraffic2023() : base(new ZWTraffic(), new Ver2023()) { }
    }
    public class ZWTraffic2024 : Apka
    {
        public ZWTraffic2024() : base(new ZWTraffic(), new Ver2024()) { }
    }
    


    /// <summary>
    /// Nesting is declared for 2019 and 2021 to 2024 among the earlier releases. This file has no
    /// Nesting entry for 2020.
    /// </summary>
    public class ZWNesting2019 : Apka
    {
        public ZWNesting2019() : base(new ZWNesting(), new Ver2019()) { }
    }
    public class ZWNesting2021 : Apka
    {
        public ZWNesting2021() : base(new ZWNesting(), new Ver2021()) { }
    }
    public class ZWNesting2022 : Apka
    {
        public ZWNesting2022() : base(new ZWNesting(), new Ver2022()) { }
    }
    public class ZWNesting2023 : Apka
    {
        public ZWNesting2023() : base(new ZWNesting(), new Ver2023()) { }
    }
    public class ZWNesting2024 : Apka
    {
        public ZWNesting2024() : base(new ZWNesting(), new Ver2024()) { }
    }
    



    public class IxlaBex2019 : Apka
    {
        public IxlaBex2019() : base(new IxlaBex(), new Ver2019()) { }
    }
    public class IxlaBex2020 : Apka
    {
        public IxlaBex2020() : base(new IxlaBex(), new Ver2020()) { }
    }
    public class IxlaBex2021 : Apka
    {
        public IxlaBex2021() : base(new IxlaBex(), new Ver2021()) { }
    }
    public class IxlaBex2022 : Apka
    {
        public IxlaBex2022() : base(new IxlaBex(), new Ver2022()) { }
    }
    public class IxlaBex2023 : Apka
    {
        public IxlaBex2023() : base(new IxlaBex(), new Ver2023()) { }
    }
    public class IxlaBex2024 : Apka
    {
        public IxlaBex2024() : base(new IxlaBex(), new Ver2024()) { }
    }


    public class ZWToolbox2019 : Apka
    {
        public ZWToolbox2019() : base(new ZWToolbox(), new Ver2019()) { }
    }
    public class ZWToolbox2020 : Apka
    {
        public ZWToolbox2020() : base(new ZWToolbox(), new Ver2020()) { }
    }
    public class ZWToolbox2021 : Apka
    {
        public ZWToolbox2021() : base(new ZWToolbox(), new Ver2021()) { }
    }
    public class ZWToolbox2022 : Apka
    {
        public ZWToolbox2022() : base(new ZWToolbox(), new Ver2022()) { }
    }
    public class ZWToolbox2023 : Apka
    {
        public ZWToolbox2023() : base(new ZWToolbox(), new Ver2023()) { }
    }
    public class ZWToolbox2024 : Apka
    {
        public ZWToolbox2024() : base(new ZWToolbox(), new Ver2024()) { }
    }


    /// <summary>
    /// Metric, Toolbox, Textile, Blocks, Drill and Draft each cover every release from 2019 to
    /// 2024. Only Metric, Toolbox and Textile carry on to 2026 and 2027.
    /// </summary>
    public class ZWMetric2019 : Apka
    {
        public ZWMetric2019() : base(new ZWMetric(), new Ver2019()) { }
    }

    public class ZWMetric2020 : Apka
    {
        public ZWMetric2020() : base(new ZWMetric(), new Ver2020()) { }
    }
    public class ZWMetric2021 : Apka
    {
        public ZWMetric2021() : base(new ZWMetric(), new Ver2021()) { }
    }
    public class ZWMetric2022 : Apka
    {
        public ZWMetric2022() : base(new ZWMetric(), new Ver2022()) { }
    }
    public class ZWMetric2023 : Apka
    {
        public ZWMetric2023() : base(new ZWMetric(), new Ver2023()) { }
    }
    public class ZWMetric2024 : Apka
    {
        public ZWMetric2024() : base(new ZWMetric(), new Ver2024()) { }
    }
    
    
    public class ZWBlocks2019 : Apka
    {
        public ZWBlocks2019() : base(new ZWBlocks(), new Ver2019()) { }
    }
    public class ZWBlocks2020 : Apka
    {
        public ZWBlocks2020() : base(new ZWBlocks(), new Ver2020()) { }
    }
    public class ZWBlocks2021 : Apka
    {
        public ZWBlocks2021() : base(new ZWBlocks(), new Ver2021()) { }
    }
    public class ZWBlocks2022 : Apka
    {
        public ZWBlocks2022() : base(new ZWBlocks(), new Ver2022()) { }
    }
    public class ZWBlocks2023 : Apka
    {
        public ZWBlocks2023() : base(new ZWBlocks(), new Ver2023()) { }
    }
    public class ZWBlocks2024 : Apka
    {
        public ZWBlocks2024() : base(new ZWBlocks(), new Ver2024()) { }
    }

   

    /// <summary>
    /// Geo is declared only for 2019, 2023 and 2024 among the earlier releases, then again for 2026
    /// and 2027.
    /// </summary>
    public class ZWGeo2019 : Apka
    {
        public ZWGeo2019() : base(new ZWGeo(), new Ver2019()) { }
    }
    public class ZWGeo2023 : Apka
    {
        public ZWGeo2023() : base(new ZWGeo(), new Ver2023()) { }
    }
    public class ZWGeo2024 : Apka
    {
        public ZWGeo2024() : base(new ZWGeo(), new Ver2024()) { }
    }

    public class ZWDrill2019 : Apka
    {
        public ZWDrill2019() : base(new ZWDrill(), new Ver2019()) { }
    }
    public class ZWDrill2020 : Apka
    {
        public ZWDrill2020() : base(new ZWDrill(), new Ver2020()) { }
    }
    public class ZWDrill2021 : Apka
    {
        public ZWDrill2021() : base(new ZWDrill(), new Ver2021()) { }
    }
    public class ZWDrill2022 : Apka
    {
        public ZWDrill2022() : base(new ZWDrill(), new Ver2022()) { }
    }
    public class ZWDrill2023 : Apka
    {
        public ZWDrill2023() : base(new ZWDrill(), new Ver2023()) { }
    }
    public class ZWDrill2024 : Apka
    {
        public ZWDrill2024() : base(new ZWDrill(), new Ver2024()) { }
    }

    public class ZWDraft2019 : Apka
    {
        public ZWDraft2019() : base(new ZWDraft(), new Ver2019()) { }
    }
    public class ZWDraft2020 : Apka
    {
        public ZWDraft2020() : base(new ZWDraft(), new Ver2020()) { }
    }
    public class ZWDraft2021 : Apka
    {
        public ZWDraft2021() : base(new ZWDraft(), new Ver2021()) { }
    }
    public class ZWDraft2022 : Apka
    {
        public ZWDraft2022() : base(new ZWDraft(), new Ver2022()) { }
    }
    public class ZWDraft2023 : Apka
    {
        public ZWDraft2023() : base(new ZWDraft(), new Ver2023()) { }
    }
    public class ZWDraft2024 : Apka
    {
        public ZWDraft2024() : base(new ZWDraft(), new Ver2024()) { }
    }

    /// <summary>
    /// Group manager entries take the GM prefix instead of ZW. They cover only 2021 to 2024, and no
    /// later release is declared for them here.
    /// </summary>
    public class GM2021 : Apka
    {
        public GM2021() : base(new ZWGroupManager(), new Ver2021()) { }
    }
    public class GM2022 : Apka
    {
        public GM2022() : base(new ZWGroupManager(), new Ver2022()) { }
    }
    public class GM2023 : Apka
    {
        public GM2023() : base(new ZWGroupManager(), new Ver2023()) { }
    }
    public class GM2024 : Apka
    {
        public GM2024() : base(new ZWGroupManager(), new Ver2024()) { }
    }



    //----->2026
    public class ZWTraffic2026 : Apka
    {
        /// <summary>
        /// This constructor is private, so new cannot create the entry outside the class.
        /// Activator.CreateInstance(Type) without the non-public flag throws MissingMethodException
        /// for it. All six 2026 entries share this rule. No 2025 entry is declared in this file.
        /// </summary>
        private ZWTraffic2026() : base(new ZWTraffic(), new Ver2026()) { }
    }

    public class ZWMetric2026 : Apka
    {
        private ZWMetric2026() : base(new ZWMetric(), new Ver2026()) { }
    }

    public class ZWToolbox2026 : Apka
    {
        private ZWToolbox2026() : base(new ZWToolbox(), new Ver2026()) { }
    }

    public class IxlaBex2026 : Apka
    {
        private IxlaBex2026() : base(new IxlaBex(), new Ver2026()) { }
    }

    public class ZWNesting2026 : Apka
    {
        private ZWNesting2026() : base(new ZWNesting(), new Ver2026()) { }
    }


    public class ZWGeo2026 : Apka
    {
        private ZWGeo2026() : base(new ZWGeo(), new Ver2026()) { }
    }
       


    //----->2027
    public class ZWTraffic2027 : Apka
    {
        /// <summary>
        /// The 2027 entries have public constructors again. They cover the same six products as
        /// 2026: Traffic, Metric, Toolbox, Textile, Nesting and Geo. Blocks, Drill, Draft and group
        /// manager have no 2026 or 2027 entry here.
        /// </summary>
        public ZWTraffic2027() : base(new ZWTraffic(), new Ver2027()) { }
    }

    public class ZWMetric2027 : Apka
    {
        public ZWMetric2027() : base(new ZWMetric(), new Ver2027()) { }
    }

    public class ZWToolbox2027 : Apka
    {
        public ZWToolbox2027() : base(new ZWToolbox(), new Ver2027()) { }
    }

    public class IxlaBex2027 : Apka
    {
        public IxlaBex2027() : base(new IxlaBex(), new Ver2027()) { }
    }

    public class ZWNesting2027 : Apka
    {
        public ZWNesting2027() : base(new ZWNesting(), new Ver2027()) { }
    }


    public class ZWGeo2027 : Apka
    {
        public ZWGeo2027() : base(new ZWGeo(), new Ver2027()) { }
    }
         
}
