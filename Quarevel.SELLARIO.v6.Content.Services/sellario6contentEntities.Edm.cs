using System.Data.Metadata.Edm;
using System.Data.Objects.DataClasses;

// Entity Framework maps the entity classes of sellario6contentEntities (model sellario6contentModel, resources sellario6content.csdl/.ssdl/.msl)
// by their Edm attributes: the assembly is marked as holding such classes, and every association
// that their navigation properties name is declared here.
[assembly: EdmSchemaAttribute()]
[assembly: EdmRelationshipAttribute("sellario6contentModel", "FK_tblReferences_tblDynamicContent", "tblDynamicContent", RelationshipMultiplicity.One, typeof(Quarevel.SELLARIO.v6.Content.Services.tblDynamicContent), "tblReferences", RelationshipMultiplicity.Many, typeof(Quarevel.SELLARIO.v6.Content.Services.tblReferences), true)]
[assembly: EdmRelationshipAttribute("sellario6contentModel", "FK_tblReferences_tblDynamicContent1", "tblDynamicContent", RelationshipMultiplicity.One, typeof(Quarevel.SELLARIO.v6.Content.Services.tblDynamicContent), "tblReferences", RelationshipMultiplicity.Many, typeof(Quarevel.SELLARIO.v6.Content.Services.tblReferences), true)]
[assembly: EdmRelationshipAttribute("sellario6contentModel", "FK_tblTaxonomyReference_tblDynamicContent", "tblDynamicContent", RelationshipMultiplicity.One, typeof(Quarevel.SELLARIO.v6.Content.Services.tblDynamicContent), "tblTaxonomyReference", RelationshipMultiplicity.Many, typeof(Quarevel.SELLARIO.v6.Content.Services.tblTaxonomyReference), true)]
