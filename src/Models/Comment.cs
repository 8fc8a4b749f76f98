/*
 * Describes one comment record as an Entity Framework entity with MVC display and validation
 * metadata: a hidden decimal key, a hidden movement link, and required text and date fields.
 */
using System;
using System.ComponentModel;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;
using System.ComponentModel.DataAnnotations;

namespace TelerikMvcApplication1.Models
{
    [KnownType(typeof(Comment))]
    [EdmEntityTypeAttribute(NamespaceName="TelerikMvcApplication1.Models", Name="Comment")]
    [Serializable()]
    public class Comment
    {
    /// <summary>
    /// Entity key, non-nullable in the model, and left out of scaffolded views.
    /// </summary>
    [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
    [ScaffoldColumn(false)]

        public decimal ID_COMMENT { get; set; }
  
        [EdmScalarPropertyAttribute()]
        [ScaffoldColumn(false)]
        [DataType(DataType.Text)]
        [DisplayName("Move")]
        public String ID_MOVEMENT { get; set; }
        
        [EdmScalarPropertyAttribute()]
        [DataType(DataType.MultilineText)]
        [DisplayName("Comment")]
        [Required(ErrorMessage="Empty comment")]
        public String COMMENT { get; set; }

       /// <summary>
       /// Nullable so that an absent date can bind as null and the Required rule reports "Empty
       /// date".
       /// </summary>
       [EdmScalarPropertyAttribute()]
       [DataType(DataType.Date)]
       [DisplayName("Date")]
       [Required(ErrorMessage = "Empty date")]
       public DateTime? DATE { get; set; }      
       
    }
}
