/*
 * Drives the window through search, Add to Results, Remove Selected and Clear List, then checks
 * the result rows, the results tab caption and whether Unpack is enabled. SearchAndAdd is shared
 * with UnpackTests, and Rows flattens each row to "pak|file" so that a whole list compares in one
 * assertion.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace NMS_PCBANKS_Explorer.Tests
{
    public class ResultsTests
    {
        /// <summary>
        /// Ticks by search, lets Timer1 count the ticks as Add to Results expects, then adds.
        /// </summary>
        internal static void SearchAndAdd(FormSession session, string term)
        {
            session.Search(term);
            // Without this wait the Add click would come before Timer1 has had its turn to count
            // the ticked files.
            FormSession.Pump(1200);
            session.Form.BaddFromPAKList.PerformClick();
        }

        private static string[] Rows(FormNMSPakExplorer form)
        {
            // Pak first and file second, joined by "|", the same form as the expected strings.
            return form.LVResults.Items.Cast<ListViewItem>().Select(i => i.SubItems[0].Text + "|" + i.SubItems[1].Text).ToArray();
        }

        [Fact]
        public void AddingTwiceGivesOneSortedRowPerFile()
        {
            using (var session = new FormSession())
            {
                // "metadata/" ticks the three Metadata files; "MBIN" then matches all five, so
                // three files are added twice and only five rows may remain, in pak-then-file
                // order.
                SearchAndAdd(session, "metadata/");
                SearchAndAdd(session, "MBIN");
                Assert.Equal(new[]
                {
                    "NMSARC.Globals.pak|GCDEBUGOPTIONS.GLOBAL.MBIN",
                    "NMSARC.Globals.pak|GCGAMEPLAYGLOBALS.GLOBAL.MBIN",
                    "NMSARC.Metadata.pak|METADATA/REALITY/TABLES/NMS_REALITY_GCPRODUCTTABLE.MBIN",
                    "NMSARC.Metadata.pak|METADATA/SIMULATION/SCANNING/SCANEVENTTABLE.MBIN",
                    "NMSARC.Metadata.pak|METADATA/UI/LOCTABLES/GAMEPLAYTEXT.MBIN",
                }, Rows(session.Form));
                Assert.Equal("Result List: 5", session.Form.TPResults.Text);
                Assert.True(session.Form.BUnpack.Enabled);
            }
        }

        [Fact]
        public void RemoveSelectedAndClearListEditTheResults()
        {
            using (var session = new FormSession())
            {
                // "globals" ticks both Globals files; the rows are sorted, so Items[0] is
                // GCDEBUGOPTIONS and removing it leaves GCGAMEPLAYGLOBALS.
                SearchAndAdd(session, "globals");
                session.Form.LVResults.Items[0].Selected = true;
                session.Form.BremoveFromResults.PerformClick();
                Assert.Equal(new[] { "NMSARC.Globals.pak|GCGAMEPLAYGLOBALS.GLOBAL.MBIN" }, Rows(session.Form));
                Assert.Equal("Result List: 1", session.Form.TPResults.Text);
                Assert.True(session.Form.BUnpack.Enabled);

                session.Form.BclearResults.PerformClick();
                Assert.Empty(Rows(session.Form));
                // With no rows the caption reads "Results: 0", not "Result List: 0", and Unpack is
                // turned off.
                Assert.Equal("Results: 0", session.Form.TPResults.Text);
                Assert.False(session.Form.BUnpack.Enabled);
            }
        }
    }
}
