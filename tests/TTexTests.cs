using System;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using IxlaBex;
using Xunit;

namespace OblaTro.Tests
{
    public class TTexTests
    {
        [DllImport("libc")]
        static extern int rename(string from, string to);

        /// <summary>
        /// Runs TTex on the drawing at the fixed name it opens. Under Mono that name lies in the current
        /// folder: File.Exists takes it as one file name, while reading (and writing, under
        /// MONO_IOMAP) maps its backslashes to folders; so the drawing is written to the folders, and
        /// the one file is given its name past Mono.
        /// </summary>
        static string runTTex(string drawing)
        {
            const string name = @"b:\IxlaBex\2023\testy\Testowe\20.03.2023\LMN_G_20_DXFSTANDARD.dwg";
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            string mapped = Path.Combine(folder, name.Replace('\\', '/'));
            Directory.CreateDirectory(Path.GetDirectoryName(mapped));
            File.WriteAllText(mapped, drawing);
            File.WriteAllText(Path.Combine(folder, "ttex.dwg"), drawing);
            rename(Path.Combine(folder, "ttex.dwg"), folder + "/" + name);
            // TTex reads the active sizes once, from its drawing, as at the host's first command
            typeof(ActiveSizes).GetField("_sizes", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
            string current = Environment.CurrentDirectory;
            Environment.CurrentDirectory = folder;
            try { return Drawing.Type(T_IxlaBex.Test_Start); }
            finally { Environment.CurrentDirectory = current; }
        }

        [Fact]
        public void TTexCountsOnlyTheTestsThatPassed()
        {
            string drawing = File.ReadAllText(Path.Combine(Drawing.Data, "ttex.dwg"));
            string printed = runTTex(drawing);
            Assert.DoesNotContain("failed to evaluate", printed);
            Assert.Contains("1 passed", printed);

            // size 158's curve now ends at the size point 7: no curve matches
            printed = runTTex(drawing.Replace("29C3 ^158 PUNKT -5,-5 @NR=1", "29C3 ^158 PUNKT -5,-5 @NR=7"));
            Assert.Contains("failed to evaluate", printed);
            Assert.Contains("0 passed", printed);
        }
    }
}
