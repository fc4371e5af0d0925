/*
 * Checks settings storage in two ways: the real window takes its position, size, unpack folder and
 * tick colour from a given ini and writes them back on Close; MyIniFile alone is then tested on a
 * temp file for defaults, case-insensitive matching, bad numbers and writes that leave other lines
 * alone.
 */
using System.IO;
using System.Linq;
using Xunit;

namespace NMS_PCBANKS_Explorer.Tests
{
    public class SettingsTests
    {
        [Fact]
        public void WindowTakesTheIniAndWritesItBackOnClose()
        {
            string ini = "[FORM]\nformTop=40\nformLeft=30\nformHeight=640\nformWidth=1100\nMaximized=0\n[USER]\nunpack_path=/tmp/unpacked\nCheckedColor=-65536\n";
            using (var session = new FormSession(ini))
            {
                var form = session.Form;
                Assert.Equal(new[] { 40, 30, 640, 1100 }, new[] { form.Top, form.Left, form.Height, form.Width });
                Assert.Equal("Unpack folder: /tmp/unpacked", form.LunpackDestinationFolder.Text);
                Assert.Equal(-65536, session.Tree.CheckedColor.ToArgb());

                // The new size is set and the loop pumped before Close, so the saved height and
                // width must be 600 and 1000 rather than the ini's 640 and 1100.
                form.Size = new System.Drawing.Size(1000, 600);
                FormSession.Pump(200);
                form.Close();
                var saved = new MyIniFile(FormSession.IniPath);
                // A default of -1 would show up if Close had left a key unwritten.
                Assert.Equal(new[] { form.Top, form.Left, 600, 1000, 0 }, new[] { "formTop", "formLeft", "formHeight", "formWidth", "Maximized" }.Select(k => saved.GetInteger("FORM", k, -1)));
                Assert.Equal("/tmp/unpacked", saved.GetString("USER", "unpack_path", ""));
                Assert.Equal(-65536, saved.GetInteger("USER", "CheckedColor", 0));
            }
        }

        [Fact]
        public void MissingOrBadValuesGiveTheDefaultAndWritesKeepOtherKeys()
        {
            // A fresh name means no file yet, so ReadLines gives an empty list and the first
            // lookup returns its default.
            string path = Path.Combine(Path.GetTempPath(), System.Guid.NewGuid().ToString("N") + ".ini");
            var ini = new MyIniFile(path);
            Assert.Equal(7, ini.GetInteger("FORM", "formTop", 7));
            // "[Form]" and "FormTop" differ in case from the lookups below, "wide" is no number,
            // and unpack_path lives only in [USER].
            File.WriteAllText(path, "[Form]\nFormTop=-12\nwidth=wide\n\n[USER]\nunpack_path=/a\n");
            Assert.Equal(-12, ini.GetInteger("FORM", "formtop", 7));
            Assert.Equal(7, ini.GetInteger("FORM", "width", 7));
            // FindKey stops at the [USER] header, so unpack_path is not found under FORM.
            Assert.Equal("x", ini.GetString("FORM", "unpack_path", "x"));

            // The new key is inserted after "width=wide", the last non-empty line of [Form], ahead
            // of the blank line.
            ini.WriteInteger("FORM", "formHeight", 500);
            ini.WriteString("USER", "unpack_path", "/b");
            // With no [NEW] section, the header and key are appended at the end of the file.
            ini.WriteString("NEW", "key", "v");
            Assert.Equal(new[] { -12, 500 }, new[] { ini.GetInteger("FORM", "formTop", 0), ini.GetInteger("FORM", "formHeight", 0) });
            Assert.Equal("/b", ini.GetString("USER", "unpack_path", ""));
            Assert.Equal("v", ini.GetString("NEW", "key", ""));
            ini.DeleteINI();
            Assert.False(File.Exists(path));
        }
    }
}
