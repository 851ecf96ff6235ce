using System.Data.Objects.DataClasses;

// Entity Framework maps the entity classes of sellario6extensibleEntities (model sellario6extensibleModel, resources sellario6extensibleEntities.csdl/.ssdl/.msl)
// by their Edm attributes: the assembly is marked as holding such classes.
[assembly: EdmSchemaAttribute()]
