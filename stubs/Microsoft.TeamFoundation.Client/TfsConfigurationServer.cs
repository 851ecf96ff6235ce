// Stand-in for the Team Foundation Server client library (Microsoft.TeamFoundation.Client, with the
// catalog types of Microsoft.TeamFoundation.Framework.Client and .Framework.Common), which no package
// registry serves; the TFS server is a server of its own. Only the members that the project calls,
// plain: no server stands behind it, so its catalog holds no project collections.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Net;
using Microsoft.TeamFoundation.Framework.Client;
using Microsoft.TeamFoundation.Framework.Common;

namespace Microsoft.TeamFoundation.Client
{
    public class TfsConfigurationServer
    {
        public TfsConfigurationServer(Uri uri, ICredentials credentials)
        {
            CatalogNode = new CatalogNode();
        }

        public CatalogNode CatalogNode { get; private set; }

        public void EnsureAuthenticated()
        {
        }

        public TfsTeamProjectCollection GetTeamProjectCollection(Guid collectionId)
        {
            throw new ArgumentException("The server has no project collection " + collectionId);
        }
    }

    public class TfsTeamProjectCollection
    {
        public string Name { get; private set; }

        public T GetService<T>() where T : new()
        {
            return new T();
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
    public enum CatalogQueryOptions { None = 0 }

    public class CatalogResource
    {
        public string DisplayName { get; private set; }
        public IDictionary<string, string> Properties { get; private set; }
    }

    public class CatalogNode
    {
        internal CatalogNode()
        {
        }

        public CatalogResource Resource { get; private set; }

        /// <summary>The node's children of the given resource types: none.</summary>
        public ReadOnlyCollection<CatalogNode> QueryChildren(IEnumerable<Guid> resourceTypeFilters, bool recurse, CatalogQueryOptions queryOptions)
        {
            return new List<CatalogNode>().AsReadOnly();
        }
    }
}
