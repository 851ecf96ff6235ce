namespace Quarevel.SELLARIO.v6.Microsoft.Services
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using global::Microsoft.TeamFoundation.Client;
    using global::Microsoft.TeamFoundation.Framework.Client;
    using global::Microsoft.TeamFoundation.Framework.Common;
    using global::Microsoft.TeamFoundation.VersionControl.Client;
    using global::Microsoft.TeamFoundation.WorkItemTracking.Client;
    using System.Net;
    public static class MBSTFSHelper
    {
        /// <summary>
        /// Uses only the current Windows credentials. For each collection it prints the XAML items,
        /// then reads each team project's work item types, root areas, root iterations, categories
        /// and work items, field by field.
        /// </summary>
        public static void Connect2TFS(string server = ".", string port = "8080")
        {
            Uri uriteamProjectCollection = new Uri("http://" + server + ":" + port + "/tfs");
            NetworkCredential newNetworkCred = CredentialCache.DefaultNetworkCredentials;
            ICredentials myCreds = newNetworkCred;
            TfsConfigurationServer configurationServer =
                new TfsConfigurationServer(uriteamProjectCollection, myCreds);
            // Forces authentication now, before the catalog is queried, so a credential failure
            // surfaces here as an exception.
            configurationServer.EnsureAuthenticated();
            CatalogNode projectCollectionNode = configurationServer.CatalogNode;
            // Passing false asks only for the direct ProjectCollection children of the server's
            // catalog root, not for nodes further down.
            ReadOnlyCollection<CatalogNode> collectionNodes = projectCollectionNode.QueryChildren(
                new[] { CatalogResourceTypes.ProjectCollection },
                false, CatalogQueryOptions.None);
            foreach (CatalogNode collectionNode in collectionNodes)
            {
                // The catalog's InstanceId property holds the collection id as a Guid string. A
                // malformed value makes the Guid constructor throw a FormatException.
                Guid collectionId = new Guid(
                    collectionNode.Resource.Properties["InstanceId"]);
                TfsTeamProjectCollection tpc =
                    configurationServer.GetTeamProjectCollection(collectionId);

                VersionControlServer vcs = tpc.GetService<VersionControlServer>();
                // Because of full recursion, the pattern matches .xaml items at any depth below
                // $/. Each one is printed as its item type followed by its server path.
                ItemSet r = vcs.GetItems("$/*.xaml", RecursionType.Full);
                foreach (Item item in r.Items)
                {
                    Console.Write(item.ItemType);
                    Console.Write(": ");
                    Console.WriteLine(item.ServerItem);
                }
                //Gets all projects in this collection
                ReadOnlyCollection<CatalogNode> projectNodes = collectionNode.QueryChildren(
                    new[] { CatalogResourceTypes.TeamProject },
                    false, CatalogQueryOptions.None);
                // Team projects are the direct TeamProject children of the current collection
                // node.
                foreach (CatalogNode projectNode in projectNodes)
                {
                    // A new work item store is opened on the collection for each project. The
                    // project is then found in it by the catalog node's display name.
                    WorkItemStore workItemStore = new WorkItemStore(tpc);
                    Project teamProject = workItemStore.Projects[projectNode.Resource.DisplayName];

                    WorkItemTypeCollection workItemTypes = teamProject.WorkItemTypes;
                    foreach (WorkItemType workItemType in workItemTypes)
                    {
                        string typeName = workItemType.Name;
                    }

                    // Only the root area and iteration nodes are read here; their child nodes are
                    // not visited.
                    NodeCollection areaNodes = teamProject.AreaRootNodes;

                    foreach (Node level1Node in areaNodes)
                    {
                        string level1Area = level1Node.Name;
                    }

                    NodeCollection iterationNodes = teamProject.IterationRootNodes;

                    foreach (Node level1Node in iterationNodes)
                    {
                        string level1Area = level1Node.Name;
                    }

                    CategoryCollection categoryNames = teamProject.Categories;

                    foreach (Category cat in categoryNames)
                    {
                        string catname = cat.Name;
                    }

                    // @project is bound from the dictionary key "project", so the project name
                    // goes in as a query value rather than being pasted into the WIQL text.
                    string wiqlquery = "SELECT [System.Id], [System.Title], [System.Description] FROM WorkItems WHERE [System.TeamProject] = @project ";
                    var queryContext = new Dictionary<string, string> { { "project", projectNode.Resource.DisplayName } };
                    WorkItemCollection tfsItems = workItemStore.Query(wiqlquery, queryContext);
                    foreach (WorkItem item in tfsItems)
                    {
                        //General workitem info
                        string itemtitle = item.Title;
                        string itemdesc = item.Description;
                        WorkItemType itemtype = item.Type;
                        WorkItemStore itemwis = item.Store;
                        string itemurl = item.Uri.ToString();
                        string itemStat = item.State;
                        string itemReason = item.Reason;
                        string itemRev = item.Revision.ToString();
                        string itemArea = item.AreaPath;
                        string itemIteration = item.IterationPath;
                        string itemLastUser = item.ChangedBy;
                        string itemLastChanged = item.ChangedDate.ToShortDateString(); ;
                        string itemDisplayForm = item.DisplayForm;
                        string itemProject = item.Project.Name;


                        // For every field of the work item this reads its name, its value as a
                        // string, its status, its definition and the .NET type behind it.
                        foreach (Field field in item.Fields)
                        {
                            string itemFieldName = field.Name;
                            // A field whose value is null yields a null string value.
                            object itemFieldValue = field.Value != null ? field.Value.ToString() : null;        //Displays the value in string
                            FieldStatus itemFieldStat = field.Status;
                            FieldDefinition itemFieldDef = field.FieldDefinition;
                            Type t = itemFieldDef.SystemType;                  //Datatype
                            switch (itemFieldDef.FieldType)
                            {
                                case FieldType.Boolean:
                                    break;
                                case FieldType.DateTime:
                                    break;
                                case FieldType.Double:
                                    break;
                                case FieldType.Guid:
                                    break;
                                case FieldType.History:
                                    break;
                                case FieldType.Html:
                                    break;
                                case FieldType.Integer:
                                    break;
                                case FieldType.PlainText:
                                    break;
                                case FieldType.String:
                                    break;
                                case FieldType.TreePath:
                                    break;
                            }
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Builds an explicit NetworkCredential only when username, password and domain are all
        /// non-empty. Otherwise it uses the current user's default credentials. For example,
        /// username "a", password "b" and domain "" fall back to the default credentials.
        /// </summary>
        public static TfsConfigurationServer GetServer(string server = ".", string port = "8080", string username = "", string password = "", string domain = "")
        {
            try
            {
                Uri uriteamProjectCollection = new Uri("http://" + server + ":" + port + "/tfs");
                NetworkCredential newNetworkCred;
                if (!String.IsNullOrEmpty(username) && !String.IsNullOrEmpty(password) && !String.IsNullOrEmpty(domain))
                {
                    newNetworkCred = new NetworkCredential(username, password, domain);
                }
                else
                {
                    newNetworkCred = CredentialCache.DefaultNetworkCredentials;
                }

                ICredentials myCreds = newNetworkCred;

                TfsConfigurationServer configurationServer =
                    new TfsConfigurationServer(uriteamProjectCollection, myCreds);
                // Authenticates before returning, so callers get either an authenticated server or
                // an exception.
                configurationServer.EnsureAuthenticated();
                return configurationServer;
            }
            catch (Exception)
            {

                // Rethrows with the original stack trace, so any failure in building the URI,
                // constructing the server or authenticating reaches the caller.
                throw;
            }
        }

        /// <summary>
        /// Returns one collection object for each ProjectCollection catalog child, or an empty list
        /// if there are none. GetServer is called without a user name, so the default credentials
        /// apply.
        /// </summary>
        public static List<TfsTeamProjectCollection> GetTeamProjectCollections(string server = ".", string port = "8080")
        {
            var collections = new List<TfsTeamProjectCollection>();
            collections.Clear();

            TfsConfigurationServer configurationServer = MBSTFSHelper.GetServer(server, port);

            if ((configurationServer != null))
            {
                ReadOnlyCollection<CatalogNode> collectionNodes = configurationServer.
                    CatalogNode.QueryChildren(new[] { CatalogResourceTypes.ProjectCollection },
                    false, CatalogQueryOptions.None);
                foreach (CatalogNode collectionNode in collectionNodes)
                {
                    Guid collectionId = new Guid(collectionNode.Resource.Properties["InstanceId"]);
                    collections.Add(configurationServer.GetTeamProjectCollection(collectionId));
                }
            }
            return collections;
        }

        public static TfsTeamProjectCollection GetTeamProjectCollection(string collectionName, string server = ".", string port = "8080")
        {
            TfsConfigurationServer configurationServer = MBSTFSHelper.GetServer(server, port);

            if ((configurationServer != null))
            {
                ReadOnlyCollection<CatalogNode> collectionNodes = configurationServer.
                    CatalogNode.QueryChildren(new[] { CatalogResourceTypes.ProjectCollection },
                    false, CatalogQueryOptions.None);
                foreach (CatalogNode collectionNode in collectionNodes)
                {
                    Guid collectionId = new Guid(collectionNode.Resource.Properties["InstanceId"]);
                    var actualName = configurationServer.GetTeamProjectCollection(collectionId).Name;
                    // Strips a "server\" prefix so that both forms of the name match. For example,
                    // with server "tfs01", "tfs01\Coll" becomes "Coll". The changed collectionName
                    // is kept for the later loop iterations.
                    if (collectionName.Contains(server))
                    {
                        collectionName = collectionName.Replace(server + "\\", string.Empty);
                    }
                    // The collection's Name must equal server + "\" + collectionName exactly, with
                    // a case-sensitive comparison. With server "tfs01" and collectionName "Coll",
                    // only the name "tfs01\Coll" matches.
                    if ((actualName == server + "\\" + collectionName))
                    {
                        return configurationServer.GetTeamProjectCollection(collectionId);
                    }
                }
            }
            // Reached when the catalog has no collection whose name matches.
            return null;
        }

        public static Project GetTeamProject(string collectionName, string project, string server = ".", string port = "8080")
        {
            // Opens a work item store on the collection found by name, then indexes its projects
            // by the project name.
            WorkItemStore workItemStore = new WorkItemStore(MBSTFSHelper.GetTeamProjectCollection(collectionName, server, port));
            return workItemStore.Projects[project];
        }

        public static WorkItemStore GetWorkItemStore(string projectCollection, string server = ".", string port = "8080")
        {
            // Each call creates a new store on the collection looked up by name.
            return new WorkItemStore(MBSTFSHelper.GetTeamProjectCollection(projectCollection, server, port));
        }

        public static WorkItemCollection GetWorkItems(string projectCollection, string project, string server = ".", string port = "8080")
        {
            var workItemStore = MBSTFSHelper.GetWorkItemStore(projectCollection, server, port);
            // Uses the same WIQL as Connect2TFS: Id, Title and Description of every work item
            // whose team project equals project.
            string wiqlquery = "SELECT [System.Id], [System.Title], [System.Description] FROM WorkItems WHERE [System.TeamProject] = @project ";
            var queryContext = new Dictionary<string, string> { { "project", project } };
            return workItemStore.Query(wiqlquery, queryContext);
        }

        public static VersionControlServer GetVersionControlServer(string collectionname, string server = ".", string port = "8080")
        {
            // Returns the version control service of the collection that matches collectionname.
            return MBSTFSHelper.GetTeamProjectCollection(collectionname,server,port).GetService<VersionControlServer>();
        }

        public static List<Item> GetAllItems(string collectionname, string server = ".", string port = "8080")
        {
            VersionControlServer vcs = MBSTFSHelper.GetTeamProjectCollection(collectionname, server, port).GetService<VersionControlServer>();
            List<Item> allItems = new List<Item>();
            allItems.Clear();
            // Full recursion returns the root item $/ and every item beneath it.
            ItemSet r = vcs.GetItems("$/", RecursionType.Full);
            var counter = 0;
            foreach (Item item in r.Items)
	        {
                counter++;
                // Items are copied into the list in the order the ItemSet returns them.
                allItems.Add(item);
	        }
            return allItems;
        }

        public static Workspace GetWorkspace(string collectionname, string localPath, string server = ".", string port = "8080")
        {
            // Asks the named collection's version control service for the workspace that maps
            // localPath.
            return MBSTFSHelper.GetVersionControlServer(collectionname, server, port).GetWorkspace(localPath);
        }

        public static Workspace[] GetWorkspaces(string collectionname, string server = ".", string port = "8080")
        {
            var vcs = MBSTFSHelper.GetVersionControlServer(collectionname, server, port);
            string workspaceName = null;
            string serverItem = null;
            string computer = null;
            // All three arguments passed to QueryWorkspaces are null.
            return vcs.QueryWorkspaces(workspaceName, serverItem, computer);
        }

        public static WorkingFolder[] GetSolutionFolders(string collectionname, string localPath, string server = ".", string port = "8080")
        {
            // Returns the working folder mappings of the workspace found for localPath.
            return MBSTFSHelper.GetWorkspace(collectionname, localPath, server, port).Folders;
        }



    }
}
