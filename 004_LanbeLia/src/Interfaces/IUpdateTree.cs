/*
 * Passes a WinForms TreeNode to an implementer through UpdateTree.
 */
using System.Windows.Forms;

namespace LanbeLia.Interfaces
{
    public interface IUpdateTree
    {
        void UpdateTree(TreeNode node);
    }
}
