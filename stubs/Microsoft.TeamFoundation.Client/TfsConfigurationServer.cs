// Stand-in for the Team Foundation Server client library (Microsoft.TeamFoundation.Client, with the
// catalog types of Microsoft.TeamFoundation.Framework.Client and .Framework.Common), which no package
// registry serves; the TFS server is a server of its own. Only the members that the project calls.
// The stand-in server's catalog holds no project collections.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Net;
using Microsoft.TeamFoundation.Framework.Client;
using Microsoft.TeamFoundation.Framework.Common;
using Microsoft.TeamFoundation.VersionControl.Client;

namespace Microsoft.TeamFoundation.Client
{
    public class TfsConfigurationServer
    {
        public TfsConfigurationServer(Uri uri, ICredentials credentials)
        {
            Uri = uri;
            _Credentials = credentials;
            CatalogNode = new CatalogNode(new CatalogResource(Guid.Empty, uri.Host));
        }

        public Uri Uri { get; private set; }
        private readonly ICredentials _Credentials;
        public bool HasAuthenticated { get; private set; }
        public CatalogNode CatalogNode { get; private set; }

        public void EnsureAuthenticated()
        {
            HasAuthenticated = true;
        }

        /// <summary>The collection whose catalog entry carries this InstanceId.</summary>
        public TfsTeamProjectCollection GetTeamProjectCollection(Guid collectionId)
        {
            foreach (CatalogNode node in CatalogNode.QueryChildren(new[] { CatalogResourceTypes.ProjectCollection }, true, CatalogQueryOptions.None))
            {
                string id;
                if (node.Resource.Properties.TryGetValue("InstanceId", out id) && new Guid(id) == collectionId)
                {
                    return new TfsTeamProjectCollection(Uri.Host + "\\" + node.Resource.DisplayName);
                }
            }
            throw new ArgumentException("The server has no project collection " + collectionId);
        }
    }

    public class TfsTeamProjectCollection
    {
        internal TfsTeamProjectCollection(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }

        public T GetService<T>()
        {
            if (typeof(T) == typeof(VersionControlServer))
            {
                return (T)(object)new VersionControlServer();
            }
            throw new NotSupportedException("The stand-in serves no " + typeof(T).Name);
        }
    }
}

namespace Microsoft.TeamFoundation.Framework.Common
{
    public static class CatalogResourceTypes
    {
        public static readonly Guid ProjectCollection = new Guid("e14e2159-ab0e-4ad2-b1ba-7f8229a27f75");
        public static readonly Guid TeamProject = new Guid("6ed8ce7e-e2b3-4d69-b597-86c81ee43dcf");
    }
}

namespace Microsoft.TeamFoundation.Framework.Client
{
    public enum CatalogQueryOptions { None = 0, ExpandDependencies = 1, IncludeParents = 2 }

    public class CatalogResource
    {
        internal CatalogResource(Guid resourceType, string displayName)
        {
            ResourceTypeIdentifier = resourceType;
            DisplayName = displayName;
            Properties = new Dictionary<string, string>();
        }

        public Guid ResourceTypeIdentifier { get; private set; }
        public string DisplayName { get; private set; }
        public IDictionary<string, string> Properties { get; private set; }
    }

    public class CatalogNode
    {
        internal readonly List<CatalogNode> Children = new List<CatalogNode>();

        internal CatalogNode(CatalogResource resource)
        {
            Resource = resource;
        }

        public CatalogResource Resource { get; private set; }

        /// <summary>The children (with recurse, all descendants) whose resource type is one of the given ones.</summary>
        public ReadOnlyCollection<CatalogNode> QueryChildren(IEnumerable<Guid> resourceTypeFilters, bool recurse, CatalogQueryOptions queryOptions)
        {
            List<CatalogNode> found = new List<CatalogNode>();
            foreach (CatalogNode child in Children)
            {
                if (new List<Guid>(resourceTypeFilters).Contains(child.Resource.ResourceTypeIdentifier))
                {
                    found.Add(child);
                }
                if (recurse)
                {
                    found.AddRange(child.QueryChildren(resourceTypeFilters, true, queryOptions));
                }
            }
            return found.AsReadOnly();
        }
    }
}
