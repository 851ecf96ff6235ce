// Stand-in for the Team Foundation version control client library
// (Microsoft.TeamFoundation.VersionControl.Client), which no package registry serves; the TFS server
// is a server of its own. Only the members that the project calls, plain: the repository holds no
// items and no workspaces.
using System;

namespace Microsoft.TeamFoundation.VersionControl.Client
{
    public enum RecursionType { Full = 120 }

    public enum ItemType { Any = 0, Folder = 1, File = 2 }

    public class VersionControlServer
    {
        public ItemSet GetItems(string path)
        {
            return new ItemSet(new Item[0]);
        }

        public ItemSet GetItems(string path, RecursionType recursion)
        {
            return new ItemSet(new Item[0]);
        }

        public Workspace GetWorkspace(string localPath)
        {
            throw new InvalidOperationException("No workspace maps " + localPath);
        }

        public Workspace[] QueryWorkspaces(string workspaceName, string workspaceOwner, string computer)
        {
            return new Workspace[0];
        }
    }

    public class ItemSet
    {
        internal ItemSet(Item[] items)
        {
            Items = items;
        }

        public Item[] Items { get; private set; }
    }

    public class Item
    {
        public ItemType ItemType { get; private set; }
        public string ServerItem { get; private set; }
    }

    public class Workspace
    {
        public WorkingFolder[] Folders { get; private set; }
    }

    public class WorkingFolder
    {
    }
}
