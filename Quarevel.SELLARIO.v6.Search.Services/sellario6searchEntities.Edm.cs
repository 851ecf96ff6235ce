using System.Data.Objects.DataClasses;

// Entity Framework maps the entity classes of sellario6searchEntities (model sellario6searchModel, resources sellario6searchEntities.csdl/.ssdl/.msl)
// by their Edm attributes: the assembly is marked as holding such classes.
[assembly: EdmSchemaAttribute()]
