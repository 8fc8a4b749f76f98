using System.Data.Metadata.Edm;
using System.Data.Objects.DataClasses;
using TelerikMvcApplication1.Models;

[assembly: EdmSchemaAttribute()]
[assembly: EdmRelationshipAttribute("Model", "FK_REFERENCE_MOVEMENT", "MOVEMENT", RelationshipMultiplicity.ZeroOrOne, typeof(MOVEMENT), "COMMENTS", RelationshipMultiplicity.Many, typeof(COMMENTS), true)]
[assembly: EdmRelationshipAttribute("Model", "FK_MOVEMENT_REFERENCE_SEVERITY", "SEVERITY", RelationshipMultiplicity.ZeroOrOne, typeof(SEVERITY), "MOVEMENT", RelationshipMultiplicity.Many, typeof(MOVEMENT), true)]
[assembly: EdmRelationshipAttribute("Model", "FK_MOVEMENT_REFERENCE_STATUS", "STATUS", RelationshipMultiplicity.ZeroOrOne, typeof(STATUS), "MOVEMENT", RelationshipMultiplicity.Many, typeof(MOVEMENT), true)]
[assembly: EdmRelationshipAttribute("Model", "FK_MOVEMENT_REFERENCE_TYPE", "TYPE", RelationshipMultiplicity.ZeroOrOne, typeof(TYPE), "MOVEMENT", RelationshipMultiplicity.Many, typeof(MOVEMENT), true)]
[assembly: EdmRelationshipAttribute("Model", "FK_MOVEMENT_REFERENCE_TYPE_SIG", "TYPE_SIG", RelationshipMultiplicity.ZeroOrOne, typeof(TYPE_SIG), "MOVEMENT", RelationshipMultiplicity.Many, typeof(MOVEMENT), true)]
