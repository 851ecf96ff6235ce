using System.Data.Metadata.Edm;
using System.Data.Objects.DataClasses;

// Entity Framework maps the entity classes of sellario6processEntities (model sellario6workflowModel, resources sellario6processEntities.csdl/.ssdl/.msl)
// by their Edm attributes: the assembly is marked as holding such classes, and every association
// that their navigation properties name is declared here.
[assembly: EdmSchemaAttribute()]
[assembly: EdmRelationshipAttribute("sellario6workflowModel", "FK_tblRole_tblBusinessProcess", "tblBusinessProcess", RelationshipMultiplicity.One, typeof(Quarevel.SELLARIO.v6.Process.Services.tblBusinessProcess), "tblRole", RelationshipMultiplicity.Many, typeof(Quarevel.SELLARIO.v6.Process.Services.tblRole), true)]
[assembly: EdmRelationshipAttribute("sellario6workflowModel", "FK_tblStep_tblRole", "tblRole", RelationshipMultiplicity.ZeroOrOne, typeof(Quarevel.SELLARIO.v6.Process.Services.tblRole), "tblStep", RelationshipMultiplicity.Many, typeof(Quarevel.SELLARIO.v6.Process.Services.tblStep), true)]
[assembly: EdmRelationshipAttribute("sellario6workflowModel", "FK_tblConnection_tblStep", "tblStep", RelationshipMultiplicity.One, typeof(Quarevel.SELLARIO.v6.Process.Services.tblStep), "tblConnection", RelationshipMultiplicity.Many, typeof(Quarevel.SELLARIO.v6.Process.Services.tblConnection), true)]
[assembly: EdmRelationshipAttribute("sellario6workflowModel", "FK_tblConnection_tblStep1", "tblStep", RelationshipMultiplicity.One, typeof(Quarevel.SELLARIO.v6.Process.Services.tblStep), "tblConnection", RelationshipMultiplicity.Many, typeof(Quarevel.SELLARIO.v6.Process.Services.tblConnection), true)]
[assembly: EdmRelationshipAttribute("sellario6workflowModel", "FK_tblProcessInstance_tblBusinessProcess", "tblBusinessProcess", RelationshipMultiplicity.One, typeof(Quarevel.SELLARIO.v6.Process.Services.tblBusinessProcess), "tblProcessInstance", RelationshipMultiplicity.Many, typeof(Quarevel.SELLARIO.v6.Process.Services.tblProcessInstance), true)]
[assembly: EdmRelationshipAttribute("sellario6workflowModel", "FK_tblProcessInstanceStep_tblProcessInstance", "tblProcessInstance", RelationshipMultiplicity.One, typeof(Quarevel.SELLARIO.v6.Process.Services.tblProcessInstance), "tblProcessInstanceStep", RelationshipMultiplicity.Many, typeof(Quarevel.SELLARIO.v6.Process.Services.tblProcessInstanceStep), true)]
