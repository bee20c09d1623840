/*
 * Represents a node of a hierarchy tied to a FileSystemHierarchyRoot, holding that root, its
 * parent node and its name relative to the parent. CreateRoot builds the top node with no parent
 * and an empty name. The IHierarchyNode members forward to the typed public members of the same
 * name.
 */
using System;
using Galbemex.Core.v2.Collections.Alpha;

namespace Galbemex.Core.v2.IO.Alpha
{
	public class FileSystemHierarchyNode : IHierarchyNode
	{
		FileSystemHierarchyRoot m_root;
		FileSystemHierarchyNode m_parent;
		string m_relName;

		internal static FileSystemHierarchyNode CreateRoot(FileSystemHierarchyRoot root)
		{
			// FileSystemHierarchyRoot calls this from its constructor to make its Root.
			return new FileSystemHierarchyNode (root, null, "");
		}
		protected FileSystemHierarchyNode(
			FileSystemHierarchyRoot root, FileSystemHierarchyNode parent, string relativeName)
		{
			m_parent = parent;
			m_root = root;
			m_relName = relativeName;
		}
		#region IHierarchyNode Members

		public string [] ChildNames
		{
			get {
				throw new Exception("The method or operation is not implemented.");
			}
		}

		public FileSystemHierarchyNode GetChild(string name)
		{
			throw new Exception("The method or operation is not implemented.");
		}
		IHierarchyNode IHierarchyNode.GetChild(string name)
		{
			return GetChild(name);
		}

		public FileSystemHierarchyNode Parent
		{
			get {
				throw new Exception("The method or operation is not implemented.");
			}
		}
		IHierarchyNode IHierarchyNode.Parent
		{
			get {
				return Parent;
			}
		}

		public FileSystemHierarchyRoot Hierarchy
		{
			get {
				throw new Exception("The method or operation is not implemented.");
			}
		}
		IHierarchyRoot IHierarchyNode.Hierarchy
		{
			get {
				return Hierarchy;
			}
		}

		public string [] Names
		{
			get {
				throw new Exception("The method or operation is not implemented.");
			}
		}

		public string GetString(string name)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		#endregion
	}
}
