using System.Data.Objects.DataClasses;

// Entity Framework maps the entity classes of sellario6organizerEntities (model sellario6organizerModel, resources sellario6organizerEntities.csdl/.ssdl/.msl)
// by their Edm attributes: the assembly is marked as holding such classes.
[assembly: EdmSchemaAttribute()]
