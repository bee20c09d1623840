/*
 * Declares a tree of Leaf values addressed by string paths. Callers list child names, fetch nodes
 * or named entries, and set or read values either by one full path or by a parent path plus a
 * name. Path joining and rooting checks sit beside a settable PathManager.
 */
using System.Collections.Generic;

namespace Galbemex.Core.v2.Collections.Trees {
	public interface ITree<Leaf> {
		IEnumerable<string> GetChildren (INode<Leaf> node);
		IEnumerable<string> GetChildren (string root);

		IEnumerable<string> GetNames (string path);
		IEnumerable<NamedEntry<Leaf>> GetEntries (string path);

		INode<Leaf> GetNode (string path);

		IPathManager PathManager { get; set; }

		string GetFullPath (string rootPath, string relPath);
		void AssertRooted (string path);

		bool IsScoped { get; set; }

		Leaf SetValue (string fullPath, Leaf val, bool overwriteIfExists);
		Leaf SetValue (string path, string name, Leaf val, bool overwriteIfExists);

		Leaf GetValue (string fullPath, Leaf defaultVal);
		Leaf GetValue (string path, string name, Leaf defaultVal);
		bool TryGetValue (string fullPath, out Leaf val);
		bool TryGetValue (string path, string name, out Leaf val);
	}
}
