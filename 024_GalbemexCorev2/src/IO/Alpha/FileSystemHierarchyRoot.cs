/*
 * Sets up a hierarchy rooted at a directory path and builds its root node from itself. The path
 * serves as both name and description until they are reassigned.
 */
using System.IO;
using Galbemex.Core.v2.Collections.Alpha;

namespace Galbemex.Core.v2.IO.Alpha
{
    public class FileSystemHierarchyRoot : IHierarchyRoot
    {
		string m_name;
		string m_desription;
		DirectoryInfo m_dir;
		FileSystemHierarchyNode m_root;
		public FileSystemHierarchyNode Root
		{
			get { return m_root; }
		}
		IHierarchyNode IHierarchyRoot.Root
		{
			get { return Root; }
		}
		private Collections.HierarchyPath m_setup = new Collections.HierarchyPath(false, '\\');
		public Collections.HierarchyPath Setup
		{
			get { return m_setup; }
		}
		public string Name
		{
			get { return m_name; }
			set { m_name = value; }
		}

		public string Description
		{
			get { return m_desription; }
			set { m_desription = value; }
		}
		
		public FileSystemHierarchyRoot(string rootDirectory) :
            this(rootDirectory, true)
        {
        }

        public FileSystemHierarchyRoot(string rootDirectory, bool createIfDoesntExist)
        {
			m_name = rootDirectory;
			m_desription = rootDirectory;
			// The one-argument constructor passes true, so by default a missing directory is
			// created; with false, a missing directory is left as it is.
			if (createIfDoesntExist && !Directory.Exists(rootDirectory))
				Directory.CreateDirectory(rootDirectory);
			m_dir = new DirectoryInfo(rootDirectory);
			m_root = FileSystemHierarchyNode.CreateRoot (this);
        }
    }
}
