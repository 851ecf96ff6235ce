// Stand-in for the Team Foundation work item tracking client library
// (Microsoft.TeamFoundation.WorkItemTracking.Client), which no package registry serves; the TFS
// server is a server of its own. Only the members that the project calls, plain: the store holds no
// team projects and no work items.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Microsoft.TeamFoundation.Client;

namespace Microsoft.TeamFoundation.WorkItemTracking.Client
{
    public enum FieldStatus { Valid = 0, InvalidEmpty = 1, InvalidNotEmpty = 2, InvalidFormat = 3, InvalidListValue = 4 }

    public enum FieldType { String, Integer, DateTime, PlainText, Html, TreePath, History, Double, Guid, Boolean }

    public class WorkItemStore
    {
        /// <summary>
        /// The collection is ignored and no server is reached, unlike the library, whose store
        /// connects to that collection.
        /// </summary>
        public WorkItemStore(TfsTeamProjectCollection teamProjectCollection)
        {
            Projects = new ProjectCollection();
        }

        public ProjectCollection Projects { get; private set; }

        /// <summary>The work items that a WIQL query with the given @-values finds: none.</summary>
        public WorkItemCollection Query(string wiql, IDictionary<string, string> context)
        {
            return new WorkItemCollection(new List<WorkItem>());
        }
    }

    public class ProjectCollection
    {
        internal ProjectCollection() { }

        public Project this[string projectName]
        {
            get { throw new ArgumentException("No team project named " + projectName); }
        }
    }

    /// <summary>
    /// Nothing here sets these properties, so a Project, like a WorkItem, Field or FieldDefinition,
    /// gives null or default values where the library fills them from the server.
    /// </summary>
    public class Project
    {
        public string Name { get; private set; }
        public WorkItemTypeCollection WorkItemTypes { get; private set; }
        public NodeCollection AreaRootNodes { get; private set; }
        public NodeCollection IterationRootNodes { get; private set; }
        public CategoryCollection Categories { get; private set; }
    }

    public class WorkItemType
    {
        public string Name { get; private set; }
    }

    public class WorkItemTypeCollection : ReadOnlyCollection<WorkItemType>
    {
        internal WorkItemTypeCollection(IList<WorkItemType> list) : base(list) { }
    }

    public class Node
    {
        public string Name { get; private set; }
    }

    public class NodeCollection : ReadOnlyCollection<Node>
    {
        internal NodeCollection(IList<Node> list) : base(list) { }
    }

    public class Category
    {
        public string Name { get; private set; }
    }

    public class CategoryCollection : ReadOnlyCollection<Category>
    {
        internal CategoryCollection(IList<Category> list) : base(list) { }
    }

    public class WorkItemCollection : ReadOnlyCollection<WorkItem>
    {
        internal WorkItemCollection(IList<WorkItem> list) : base(list) { }
    }

    public class WorkItem
    {
        public string Title { get; private set; }
        public string Description { get; private set; }
        public WorkItemType Type { get; private set; }
        public WorkItemStore Store { get; private set; }
        public Uri Uri { get; private set; }
        public string State { get; private set; }
        public string Reason { get; private set; }
        public int Revision { get; private set; }
        public string AreaPath { get; private set; }
        public string IterationPath { get; private set; }
        public string ChangedBy { get; private set; }
        public DateTime ChangedDate { get; private set; }
        public string DisplayForm { get; private set; }
        public Project Project { get; private set; }
        public FieldCollection Fields { get; private set; }
    }

    public class FieldCollection : ReadOnlyCollection<Field>
    {
        internal FieldCollection(IList<Field> list) : base(list) { }
    }

    public class Field
    {
        public string Name { get; private set; }
        public object Value { get; private set; }
        public FieldStatus Status { get; private set; }
        public FieldDefinition FieldDefinition { get; private set; }
    }

    public class FieldDefinition
    {
        public Type SystemType { get; private set; }
        public FieldType FieldType { get; private set; }
    }
}
