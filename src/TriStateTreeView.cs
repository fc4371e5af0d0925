using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace NMS_PCBANKS_Explorer
{
    /// <summary>
    /// A tree whose tick boxes are StateImageList images, so that a node can also show the
    /// indeterminate state that TreeView's own check boxes lack. Checked nodes are painted in
    /// CheckedColor so a ticked file stands out in a long listing.
    /// </summary>
    public class TriStateTreeView : TreeView
    {
        public TriStateTreeView(ImageList stateImageList)
        {
            StateImageList = stateImageList;
        }

        public Color CheckedColor { get; set; }

        public TreeNode AddTreeNode(TreeNodeCollection nodes, string text, int imageIndex, CheckBoxState state)
        {
            var node = new TreeNode(text, imageIndex, imageIndex);
            nodes.Add(node);
            SetTreeNodeState(node, state);
            return node;
        }

        public void SetTreeNodeAndChildrenStateRecursively(TreeNode node, CheckBoxState state)
        {
            SetTreeNodeState(node, state);
            foreach (TreeNode child in node.Nodes)
            {
                SetTreeNodeAndChildrenStateRecursively(child, state);
            }
        }

        /// <summary>
        /// Recomputes the node from its children, then each ancestor in turn. A null node does
        /// nothing, so callers may pass a root's Parent.
        /// </summary>
        public void SetParentTreeNodeStateRecursively(TreeNode node)
        {
            if (node == null)
            {
                return;
            }
            bool allChecked = true;
            bool allUnchecked = true;
            foreach (TreeNode child in node.Nodes)
            {
                allChecked &= GetTreeNodeState(child) == CheckBoxState.Checked;
                allUnchecked &= GetTreeNodeState(child) == CheckBoxState.Unchecked;
            }
            SetTreeNodeState(node, allUnchecked ? CheckBoxState.Unchecked : allChecked ? CheckBoxState.Checked : CheckBoxState.Indeterminate);
            SetParentTreeNodeStateRecursively(node.Parent);
        }

        public CheckBoxState GetTreeNodeState(TreeNode node)
        {
            return (CheckBoxState)node.StateImageIndex;
        }

        /// <summary>
        /// Counts checked leaves only, the file nodes here, so that the count matches the rows
        /// that Add to Results makes.
        /// </summary>
        public int CountCheckedNodes()
        {
            int count = 0;
            foreach (TreeNode node in AllNodes(Nodes))
            {
                if (node.Nodes.Count == 0 && GetTreeNodeState(node) == CheckBoxState.Checked)
                {
                    count++;
                }
            }
            return count;
        }

        public void RefreshColor()
        {
            foreach (TreeNode node in AllNodes(Nodes))
            {
                SetTreeNodeState(node, GetTreeNodeState(node));
            }
        }

        /// <summary>
        /// A click on a tick box unchecks a checked node and checks any other, with everything
        /// below it; a click elsewhere only selects, as in any tree.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            var hit = HitTest(e.Location);
            if (hit.Node != null && hit.Location == TreeViewHitTestLocations.StateImage)
            {
                var state = GetTreeNodeState(hit.Node) == CheckBoxState.Checked ? CheckBoxState.Unchecked : CheckBoxState.Checked;
                SetTreeNodeAndChildrenStateRecursively(hit.Node, state);
                SetParentTreeNodeStateRecursively(hit.Node.Parent);
            }
        }

        private void SetTreeNodeState(TreeNode node, CheckBoxState state)
        {
            node.StateImageIndex = (int)state;
            node.BackColor = state == CheckBoxState.Checked ? CheckedColor : Color.Empty;
        }

        private static IEnumerable<TreeNode> AllNodes(TreeNodeCollection nodes)
        {
            foreach (TreeNode node in nodes)
            {
                yield return node;
                foreach (TreeNode below in AllNodes(node.Nodes))
                {
                    yield return below;
                }
            }
        }
    }
}
