using System.Linq;
using IxlaBex;
using Xunit;

namespace OblaTro.Tests
{
    public class SizesTests
    {
        [Fact]
        public void ActiveSizesComeFromTheDrawingsLayers()
        {
            Drawing.Open("sizes.dwg");
            ActiveSizes.Refresh();

            // The expected order is 40 then 38, and the base size, 40, comes first.
            Assert.Equal(new[] { "40", "38" }, ActiveSizes.Sizes.Select(s => s.Name));
            Assert.Equal("40", new ActiveSizes().Base().Name);
            Assert.False(ActiveSizes.Get("38").IsBase);
        }
    }
}
