namespace Aktywator
{
    /// <summary>
    /// Each class pairs one add-on with Ver2025, so the activator checks each product separately; a
    /// product left out here cannot be activated.
    /// </summary>
    public class ZWTraffic2025 : License.Apka
    {
        public ZWTraffic2025() : base(new License.ZWTraffic(), new License.Ver2025()) { }
    }
    public class ZWMetric2025 : License.Apka
    {
        public ZWMetric2025() : base(new License.ZWMetric(), new License.Ver2025()) { }
    }
    public class ZWToolbox2025 : License.Apka
    {
        public ZWToolbox2025() : base(new License.ZWToolbox(), new License.Ver2025()) { }
    }
    public class IxlaBex2025 : License.Apka
    {
        public IxlaBex2025() : base(new License.IxlaBex(), new License.Ver2025()) { }
    }
    public class ZWNesting2025 : License.Apka
    {
        public ZWNesting2025() : base(new License.ZWNesting(), new License.Ver2025()) { }
    }
    public class ZWGeo2025 : License.Apka
    {
        public ZWGeo2025() : base(new License.ZWGeo(), new License.Ver2025()) { }
    }
}
