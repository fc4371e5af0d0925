/*
 * Exercises TriStateTreeView inside the real window: how the sample listing becomes master, pak
 * and file nodes, how a tick-box click spreads down to a subtree and up to its ancestors, how
 * searches tick nodes, how Clear List unticks them and how a new CheckedColor repaints. ClickAt
 * feeds a point to the protected OnMouseDown, so HitTest decides whether it lands on a tick box.
 * States reads a collection's nodes in order, and the pak caption is read only after Timer1 has
 * had time to count.
 */
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace NMS_PCBANKS_Explorer.Tests
{
    public class TreeTests
    {
        private static void ClickAt(TriStateTreeView tree, Point point)
        {
            // OnMouseDown is found on Control, but Invoke dispatches to TriStateTreeView's
            // override.
            typeof(Control).GetMethod("OnMouseDown", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(tree, new object[] { new MouseEventArgs(MouseButtons.Left, 1, point.X, point.Y, 0) });
        }

        private static CheckBoxState[] States(TriStateTreeView tree, TreeNodeCollection nodes)
        {
            return nodes.Cast<TreeNode>().Select(tree.GetTreeNodeState).ToArray();
        }

        [Fact]
        public void ListingGivesMasterPakAndFileNodesAndTheCaptionCountsFiles()
        {
            using (var session = new FormSession())
            {
                var master = session.Tree.Nodes[0];
                Assert.Equal("NMS PCBANKS", master.Text);
                // A pak node's text is "Listing " followed by its pak name.
                Assert.Equal(new[] { "Listing NMSARC.Globals.pak", "Listing NMSARC.Metadata.pak" }, master.Nodes.Cast<TreeNode>().Select(n => n.Text));
                var metadata = master.Nodes[1].Nodes.Cast<TreeNode>().ToArray();
                Assert.Equal("METADATA/REALITY/TABLES/NMS_REALITY_GCPRODUCTTABLE.MBIN", metadata[0].Text);
                // Each file node keeps its pak name in Name, while Text holds the file's path.
                Assert.All(metadata, n => Assert.Equal("NMSARC.Metadata.pak", n.Name));
                Assert.Equal("Using " + session.WorkFolder + @"\NMS_FULL_pak_list.txt", session.Form.ToolStripStatusLabel1.Text);
                FormSession.Pump(1200);
                // The caption shows ticked files over all listed files: none of five.
                Assert.Equal("PAK List: 0 / 5", session.Form.TPPAKs.Text);
            }
        }

        [Fact]
        public void TickBoxClickTogglesTheSubtreeAndRecomputesAncestors()
        {
            using (var session = new FormSession())
            {
                var tree = session.Tree;
                var master = tree.Nodes[0];
                var globals = master.Nodes[0];
                // A point inside the text bounds only selects, so the node stays Unchecked.
                ClickAt(tree, new Point(globals.Bounds.Left + 2, globals.Bounds.Top + 2));
                Assert.Equal(CheckBoxState.Unchecked, tree.GetTreeNodeState(globals));

                // Eight pixels left of the text and at mid-height hits the tick box, which checks
                // the pak and both its files.
                ClickAt(tree, new Point(globals.Bounds.Left - 8, globals.Bounds.Top + globals.Bounds.Height / 2));
                Assert.Equal(new[] { CheckBoxState.Checked, CheckBoxState.Checked }, States(tree, globals.Nodes));
                // One checked pak beside an unchecked one makes the master Indeterminate.
                Assert.Equal(CheckBoxState.Indeterminate, tree.GetTreeNodeState(master));
                Assert.Equal(tree.CheckedColor, globals.Nodes[0].BackColor);
                FormSession.Pump(1200);
                Assert.Equal("PAK List: 2 / 5", session.Form.TPPAKs.Text);

                // The pak is now Checked, so a second click unchecks the subtree, the master turns
                // Unchecked again and the file's BackColor returns to Color.Empty.
                ClickAt(tree, new Point(globals.Bounds.Left - 8, globals.Bounds.Top + globals.Bounds.Height / 2));
                Assert.Equal(new[] { CheckBoxState.Unchecked, CheckBoxState.Unchecked }, States(tree, globals.Nodes));
                Assert.Equal(CheckBoxState.Unchecked, tree.GetTreeNodeState(master));
                Assert.Equal(Color.Empty, globals.Nodes[0].BackColor);
            }
        }

        [Fact]
        public void SearchTicksMatchesWhateverTheirCaseAndAnEmptyTermDoesNothing()
        {
            using (var session = new FormSession())
            {
                var tree = session.Tree;
                var paks = tree.Nodes[0].Nodes;
                // The lower-case term matches the upper-case LOCTABLES path, the third Metadata
                // file, leaving the Metadata pak Indeterminate.
                session.Search("loctables");
                Assert.Equal(new[] { CheckBoxState.Unchecked, CheckBoxState.Unchecked, CheckBoxState.Checked }, States(tree, paks[1].Nodes));
                Assert.Equal(new[] { CheckBoxState.Unchecked, CheckBoxState.Indeterminate }, States(tree, paks));

                // An empty term changes no tick, so one file stays checked.
                session.Search("");
                Assert.Equal(new[] { CheckBoxState.Unchecked, CheckBoxState.Indeterminate }, States(tree, paks));
                Assert.Equal(1, tree.CountCheckedNodes());

                // Enter in the search box searches too; a term in a pak's line ticks all its files.
                session.Form.TBsearchFor.Text = "globals.PAK";
                // The key handler is invoked directly with Return. The pak line "Listing
                // NMSARC.Globals.pak" matches ignoring case, so both Globals files tick: 1 + 2 =
                // 3.
                typeof(FormNMSPakExplorer).GetMethod("TBsearchFor_KeyDown", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(session.Form, new object[] { session.Form.TBsearchFor, new KeyEventArgs(Keys.Return) });
                Assert.Equal(new[] { CheckBoxState.Checked, CheckBoxState.Indeterminate }, States(tree, paks));
                Assert.Equal(3, tree.CountCheckedNodes());
            }
        }

        [Fact]
        public void ClearListUnticksEveryNode()
        {
            using (var session = new FormSession())
            {
                var tree = session.Tree;
                // "MBIN" matches all five files, so the master becomes Checked.
                session.Search("MBIN");
                Assert.Equal(CheckBoxState.Checked, tree.GetTreeNodeState(tree.Nodes[0]));
                session.Form.BclearPAKList.PerformClick();
                Assert.Equal(CheckBoxState.Unchecked, tree.GetTreeNodeState(tree.Nodes[0]));
                Assert.Equal(0, tree.CountCheckedNodes());
                Assert.Equal(new[] { CheckBoxState.Unchecked, CheckBoxState.Unchecked }, States(tree, tree.Nodes[0].Nodes));
            }
        }

        [Fact]
        public void NewCheckedColorRepaintsOnlyCheckedNodes()
        {
            using (var session = new FormSession())
            {
                var tree = session.Tree;
                // Ticks both Globals files; the first Metadata file stays unchecked and the master
                // Indeterminate.
                session.Search("globals");
                tree.CheckedColor = Color.Orange;
                // RefreshColor reapplies each node's state, and only Checked nodes take the new
                // colour.
                tree.RefreshColor();
                Assert.Equal(Color.Orange, tree.Nodes[0].Nodes[0].Nodes[1].BackColor);
                Assert.Equal(Color.Empty, tree.Nodes[0].Nodes[1].Nodes[0].BackColor);
                Assert.Equal(Color.Empty, tree.Nodes[0].BackColor);
            }
        }
    }
}
