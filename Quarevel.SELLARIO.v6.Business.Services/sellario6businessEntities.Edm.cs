using System.Data.Metadata.Edm;
using System.Data.Objects.DataClasses;

// Entity Framework maps the entity classes of sellario6businessEntities (model sellario6businessModel, resources sellario6businessEntities.csdl/.ssdl/.msl)
// by their Edm attributes: the assembly is marked as holding such classes, and every association
// that their navigation properties name is declared here.
[assembly: EdmSchemaAttribute()]
[assembly: EdmRelationshipAttribute("sellario6businessModel", "FK_tblAssociatedHierarchyTypes_tblBusinessHierarchy", "tblBusinessHierarchy", RelationshipMultiplicity.One, typeof(Quarevel.SELLARIO.v6.Business.Services.tblBusinessHierarchy), "tblAssociatedHierarchyType", RelationshipMultiplicity.Many, typeof(Quarevel.SELLARIO.v6.Business.Services.tblAssociatedHierarchyType), true)]
