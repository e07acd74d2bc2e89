using System.Collections.Generic;
using System.Windows.Forms;

namespace Obsalin.Core
{
	public static class TreeviewHelper
	{
		/// <summary>
		/// Every node of the collection and below it, parents first.
		/// </summary>
		public static IEnumerable<TreeNode> Descendants(TreeNodeCollection nodes)
		{
			foreach (TreeNode node in nodes)
			{
				yield return node;
				foreach (TreeNode child in Descendants(node.Nodes)) yield return child;
			}
		}
	}
}
