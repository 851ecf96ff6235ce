using System.Data.Objects.DataClasses;

// Entity Framework maps the entity classes of sellario6workflowEntities (model sellario6workflowModel, resources sellario6workflowEntities.csdl/.ssdl/.msl)
// by their Edm attributes: the assembly is marked as holding such classes.
[assembly: EdmSchemaAttribute()]
