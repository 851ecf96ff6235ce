using System.Data.Objects.DataClasses;

// Entity Framework maps the entity classes of sellario6globalizationEntities (model sellario6globalizationModel, resources sellario6globalizationEntities.csdl/.ssdl/.msl)
// by their Edm attributes: the assembly is marked as holding such classes.
[assembly: EdmSchemaAttribute()]
