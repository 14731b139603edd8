/*
 * Declares a callback type that hands back a WinForms TreeNode.
 */
using System.Windows.Forms;

namespace SOLBELOR.ClientApp.Class
{
    public delegate void ReturnTreeNodeDelegate(TreeNode pModule);
}
