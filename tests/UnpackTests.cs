/*
 * Adds one result from each pak, then runs Unpack with a stub psarc.exe copied into MODBUILDER and
 * the stubs folder first on PATH. It then reads the Explorer_psarc.xml job written in the working
 * folder and the files extracted under out.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Xunit;

namespace NMS_PCBANKS_Explorer.Tests
{
    public class UnpackTests
    {
        [Fact]
        public void UnpackWritesTheJobByPakAndTheToolExtractsTheFiles()
        {
            using (var session = new FormSession())
            {
                Directory.CreateDirectory(Path.Combine(session.WorkFolder, "MODBUILDER"));
                File.Copy(Path.Combine(FormSession.Stubs, "MODBUILDER", "psarc.exe"), Path.Combine(session.WorkFolder, "MODBUILDER", "psarc.exe"));
                string path = Environment.GetEnvironmentVariable("PATH");
                // PATH is restored in finally, so later tests see the old value even if a click
                // throws.
                Environment.SetEnvironmentVariable("PATH", FormSession.Stubs + Path.PathSeparator + path);
                try
                {
                    ResultsTests.SearchAndAdd(session, "scanevent");
                    ResultsTests.SearchAndAdd(session, "gcdebug");
                    session.Form.BUnpack.PerformClick();
                }
                finally
                {
                    Environment.SetEnvironmentVariable("PATH", path);
                }

                // The job holds one extract element per pak, in pak order, each with one file;
                // backslashes become slashes so GetFileName can take the last part.
                var extracts = XDocument.Load(Path.Combine(session.WorkFolder, "Explorer_psarc.xml")).Root.Elements("extract").ToArray();
                Assert.Equal(new[] { "NMSARC.Globals.pak", "NMSARC.Metadata.pak" }, extracts.Select(x => Path.GetFileName(x.Attribute("archive").Value.Replace('\\', '/'))));
                Assert.Equal(new[] { 1, 1 }, extracts.Select(x => x.Elements("file").Count()));
                string output = Path.Combine(session.WorkFolder, "out");
                Assert.Equal("sample GCDEBUGOPTIONS.GLOBAL.MBIN from NMSARC.Globals.pak\n", File.ReadAllText(Path.Combine(output, "GCDEBUGOPTIONS.GLOBAL.MBIN")));
                // A file's folders inside its pak are kept as folders under out.
                Assert.True(File.Exists(Path.Combine(output, "METADATA/SIMULATION/SCANNING/SCANEVENTTABLE.MBIN")));
            }
        }
    }
}
