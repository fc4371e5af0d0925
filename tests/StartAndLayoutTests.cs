/*
 * Checks the window just after it opens, with the sample listing and unpack folder loaded, and its
 * layout after it grows.
 */
using Xunit;

namespace NMS_PCBANKS_Explorer.Tests
{
    public class StartAndLayoutTests
    {
        [Fact]
        public void StartShowsTheWindowWithTheListingLoaded()
        {
            using (var session = new FormSession())
            {
                Assert.True(session.Form.Visible);
                Assert.Equal(2, session.Tree.Nodes[0].Nodes.Count);
                Assert.True(session.Form.BtnSearch.Enabled);
                // The folder comes from the ini that FormSession wrote.
                Assert.Equal("Unpack folder: " + System.IO.Path.Combine(session.WorkFolder, "out"), session.Form.LunpackDestinationFolder.Text);
            }
        }

        [Fact]
        public void ResizeMovesResultsPanelAndButtonColumn()
        {
            using (var session = new FormSession())
            {
                var form = session.Form;
                // Grows the window by 200 by 150; the pump lets layout run before the checks.
                form.Size = new System.Drawing.Size(form.Width + 200, form.Height + 150);
                FormSession.Pump(300);
                // The results panel runs from the search box's left edge to 5 pixels short of the
                // Search button.
                Assert.Equal(form.BtnSearch.Left - 5 - form.TBsearchFor.Left, form.PanelResults.Width);
                Assert.InRange(form.StatusStrip1.Top - form.PanelResults.Bottom, 0, 2);
                Assert.Equal(form.BtnSearch.Left, form.BUnpack.Left);
                Assert.Equal(form.PanelResults.Bottom - 30, form.BUnpack.Top);
                Assert.Equal(form.PanelResults.Top + 15, form.BclearResults.Top);
            }
        }
    }
}
