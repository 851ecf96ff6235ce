using System.Data.Objects.DataClasses;

// Entity Framework maps the entity classes of sellario6storageEntities (model sellario6storageModel, resources sellario6storageEntities.csdl/.ssdl/.msl)
// by their Edm attributes: the assembly is marked as holding such classes.
[assembly: EdmSchemaAttribute()]
