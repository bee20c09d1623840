/*
 * Path handling over plain strings: joining, splitting, parents, relative paths, ancestor and
 * child tests, common ancestors and level counts. The same object also compares and equates paths,
 * so the settable StringComparer and IsCaseSensitive decide whether two paths count as equal and
 * how they sort.
 */
namespace Galbemex.Core.v2.Collections.Trees
{
    using System;
    using System.Collections.Generic;

    public interface IPathManager : IComparer<string>, IEqualityComparer<string>
    {
        string Join(string[] parts, int startIx, int count);
        string Join(params string[] parts);
        string[] Split(string path);
        bool IsRooted(string path);
        string GetParent(string path);
        string GetRelative(string root, string path);
        bool IsAncestor(string root, string path);
        bool IsImmediateChild(string parent, string child);
        string GetCommonAncestor(params string[] parts);
        string ComputePath(string root, string relativeOrAbsolutePath, out string fullDir);
        string SplitAsNamePath(string fullPath, out string directory);
        int NumLevels(string path);
        IEnumerable<string> GetChildren(string root, IEnumerable<string> paths);
        bool IsCaseSensitive { get; }
        StringComparer Comparer { get; set; }
        string GetImmediateChild(string parent, string child);
    }
}
