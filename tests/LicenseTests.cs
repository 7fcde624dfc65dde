using System;
using License;
using Xunit;

namespace OblaTro.Tests
{
    public class LicenseTests
    {
        [Fact]
        public void CodesAreCheckedAndReadByTheirParts()
        {
            Assert.Throws<EmptyCodeError>(() => new CodeExploded("").Validate());
            // the check part 0000 does not match the others
            Assert.Throws<InvalidCodeError>(() => new CodeExploded("1234-5678-KL27C-0000").Validate());
            Assert.False(new Code("1234-5678-KL27C").IsValid());

            // Reading the parts does not validate: this code fails Validate, yet it still yields
            // an app and a version.
            Apka app = new Code("1234-5678-KL27C-0000").GetApp();
            Assert.IsType<License.IxlaBex>(app.GetApp());
            Assert.IsType<Ver2027>(app.GetVersion());
        }

        [Fact]
        public void VersionFactoryKnowsItsYearsOnly()
        {
            Assert.IsType<Ver2024>(AppVerFactory.FromString("2024"));
            // Assert.Throws wants the exact type, so an unknown year must throw System.Exception
            // itself, not a subclass.
            Assert.Throws<Exception>(() => AppVerFactory.FromString("2017"));
        }
    }
}
