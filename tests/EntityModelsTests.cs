/*
 * Checks, for each data context of the library, that the model its connection string names loads
 * and maps without errors and agrees with the generated context and entity classes. The builder's
 * BuildConnectionString is called by reflection, and only the string it yields is reused by an
 * Entity Framework 6 connection. That connection's metadata workspace serves every later step
 * without opening a database. The test compiles the mapping views, finds the container named like
 * the context class, and matches each ObjectSet and each attributed entity property to the model.
 * Last, it holds each function import against the setup's procedure script.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity.Core.Mapping;
using System.Data.Entity.Core.Metadata.Edm;
using System.Data.Objects;
using System.Data.Objects.DataClasses;
using System.Linq;
using System.Reflection;
using Quarevel.SELLARIO.Series.Infrastructure;
using Quarevel.SELLARIO.v6.Security.Services;
using Xunit;
using EntityCommand6 = System.Data.Entity.Core.EntityClient.EntityCommand;
using EntityConnection6 = System.Data.Entity.Core.EntityClient.EntityConnection;

namespace Quarevel.SELLARIO.Series.Tests
{
    /// <summary>
    /// The models the contexts name in their connections. Mono's System.Data.Entity lacks the schema
    /// files it checks a model against, so the embedded csdl/ssdl/msl are read here by Entity
    /// Framework 6, which reads the same files; the entity classes are held against the conceptual
    /// model by their Edm attributes, as Entity Framework 4 maps them on Windows.
    /// </summary>
    public class EntityModelsTests
    {
        /// <summary>
        /// Each pair names, under Quarevel.SELLARIO.v6., the class with the static
        /// BuildConnectionString and the generated context class, whose name must equal its model's
        /// entity container name.
        /// </summary>
        [Theory]
        [InlineData("Security.Services.SELLARIOSecurityContext", "Security.Services.sellario6securityEntities")]
        [InlineData("Workflow.Services.SELLARIOWorkflowContext", "Workflow.Services.sellario6workflowEntities")]
        [InlineData("Business.Services.MBSv6BusinessContext", "Business.Services.sellario6businessEntities")]
        [InlineData("AppHost.Services.SELLARIOFarmContext", "AppHost.Services.sellario6farmEntities")]
        [InlineData("Content.Services.SELLARIOContentContext", "Content.Services.sellario6contentEntities")]
        [InlineData("Extensible.Services.SELLARIOExtensibleDataContext", "Extensible.Services.sellario6extensibleEntities")]
        [InlineData("Organizer.Services.SELLARIOOrganizerContext", "Organizer.Services.sellario6organizerEntities")]
        [InlineData("Process.Services.MBSv6ProcessContext", "Process.Services.sellario6processEntities")]
        [InlineData("Storage.Services.SELLARIOStorageContext", "Storage.Services.sellario6storageEntities")]
        [InlineData("Search.Services.SELLARIOSearchContext", "Search.Services.sellario6searchEntities")]
        [InlineData("Globalization.Services.SELLARIOGlobalizationContext", "Globalization.Services.sellario6globalizationEntities")]
        public void ContextConnectionLoadsAModelThatMapsEveryEntitySetAndClass(string builder, string context)
        {
            Assembly library = typeof(SeriesStartUpConfig).Assembly;
            // The result is an Entity Framework 4 connection; only its ConnectionString, which
            // names the model's metadata, is reused below.
            System.Data.EntityClient.EntityConnection own = (System.Data.EntityClient.EntityConnection)library.GetType("Quarevel.SELLARIO.v6." + builder, true)
                .GetMethod("BuildConnectionString").Invoke(null, new object[] { @".\SQLEXPRESS", "sellario6" });
            EntityConnection6 connection = new EntityConnection6(own.ConnectionString);
            MetadataWorkspace workspace = connection.GetMetadataWorkspace();
            // GenerateViews, run next, builds the views of every mapped set and adds each mapping
            // problem to this list instead of throwing, so an empty list means the csdl, ssdl and
            // msl agree.
            List<EdmSchemaError> errors = new List<EdmSchemaError>();
            ((StorageMappingItemCollection)workspace.GetItemCollection(DataSpace.CSSpace)).GenerateViews(errors);
            Assert.Empty(errors);

            Type contextType = library.GetType("Quarevel.SELLARIO.v6." + context, true);
            EntityContainer container = workspace.GetEntityContainer(contextType.Name, DataSpace.CSpace);
            // Only public ObjectSet<T> properties count, and OfType<EntitySet> leaves association
            // sets out of the model side, so the two numbers match only with one property per
            // entity set.
            PropertyInfo[] sets = contextType.GetProperties().Where(p => p.PropertyType.IsGenericType && p.PropertyType.GetGenericTypeDefinition() == typeof(ObjectSet<>)).ToArray();
            Assert.Equal(sets.Length, container.BaseEntitySets.OfType<EntitySet>().Count());
            foreach (PropertyInfo set in sets)
            {
                Type entity = set.PropertyType.GetGenericArguments()[0];
                // Indexing [0] fails the test when an entity class lacks EdmEntityTypeAttribute;
                // Single below fails when no set, or more than one, has that type.
                EdmEntityTypeAttribute name = (EdmEntityTypeAttribute)entity.GetCustomAttributes(typeof(EdmEntityTypeAttribute), false)[0];
                EntitySet entitySet = container.BaseEntitySets.OfType<EntitySet>().Single(s => s.ElementType.FullName == name.NamespaceName + "." + name.Name);
                // The SQL of the set is made from the SQL Server 2008 manifest without a connection.
                Assert.StartsWith("SELECT", new EntityCommand6("SELECT VALUE e FROM " + container.Name + "." + entitySet.Name + " AS e", connection).ToTraceString().Trim());

                EntityType type = entitySet.ElementType;
                int scalars = 0, navigations = 0;
                foreach (PropertyInfo property in entity.GetProperties())
                {
                    EdmScalarPropertyAttribute scalar = (EdmScalarPropertyAttribute)Attribute.GetCustomAttribute(property, typeof(EdmScalarPropertyAttribute));
                    if (scalar != null)
                    {
                        EdmProperty column = type.Properties[property.Name];
                        // A nullable property is compared by its underlying type, so an int?
                        // property must map to an Int32 column; a property missing from the model
                        // makes the indexer above throw.
                        Assert.Equal(Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType, ((PrimitiveType)column.TypeUsage.EdmType).ClrEquivalentType);
                        Assert.True(scalar.IsNullable == column.Nullable, entity.Name + "." + property.Name + " nullability");
                        Assert.True(scalar.EntityKeyProperty == type.KeyMembers.Contains(column), entity.Name + "." + property.Name + " key");
                        scalars++;
                    }
                    EdmRelationshipNavigationPropertyAttribute navigation = (EdmRelationshipNavigationPropertyAttribute)Attribute.GetCustomAttribute(property, typeof(EdmRelationshipNavigationPropertyAttribute));
                    if (navigation != null)
                    {
                        NavigationProperty end = type.NavigationProperties[property.Name];
                        Assert.Equal(navigation.RelationshipNamespaceName + "." + navigation.RelationshipName, end.RelationshipType.FullName);
                        Assert.Equal(navigation.TargetRoleName, end.ToEndMember.Name);
                        navigations++;
                    }
                }
                // Since each attributed property was found by name in the model, equal counts also
                // mean the model has no property or navigation that the class lacks.
                Assert.Equal(type.Properties.Count, scalars);
                Assert.Equal(type.NavigationProperties.Count, navigations);
            }
            // A function import the context calls (ExecuteFunction) runs the procedure that the setup creates.
            foreach (EdmFunction import in container.FunctionImports)
            {
                EntityCommand6 call = new EntityCommand6(container.Name + "." + import.Name, connection);
                call.CommandType = System.Data.CommandType.StoredProcedure;
                foreach (FunctionParameter parameter in import.Parameters)
                {
                    // Each parameter gets a new instance of its CLR type as value; only the trace
                    // text, not the values, is compared below.
                    call.Parameters.AddWithValue(parameter.Name, Activator.CreateInstance(((PrimitiveType)parameter.TypeUsage.EdmType).ClrEquivalentType));
                }
                // Brackets are stripped so a trace such as [dbo].[P] reads dbo.P and must open the
                // script as CREATE PROCEDURE dbo.P(; every import of every listed model is held
                // against that one security script.
                string procedure = call.ToTraceString().Replace("[", "").Replace("]", "");
                Assert.StartsWith("CREATE PROCEDURE " + procedure + "(", SELLARIOSecurityReference.GetSecurityProcedure());
            }
        }
    }
}
