/*
 * Holds one row of the IMPORT entity set: a decimal key ID_IMPORT and a nullable string CONTENT.
 * The class has no navigation properties, so it is linked to no other entity in this model. Each
 * setter reports its write to Entity Framework before and after storing the field.
 */
namespace TelerikMvcApplication1.Models
{
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="Model", Name="IMPORT")]
    [global::System.Serializable()]
    public class IMPORT : global::System.Data.Objects.DataClasses.EntityObject
    {
        /// <summary>
        /// Create a new IMPORT object.
        /// </summary>
        /// <param name="iD_IMPORT">Initial value of the ID_IMPORT property.</param>
        public static IMPORT CreateIMPORT(decimal iD_IMPORT)
        {
            IMPORT iMPORT = new IMPORT();
            // Here 0 equals the field's default, so the setter's guard skips it and no change is
            // reported. Any other number is stored and reported.
            iMPORT.ID_IMPORT = iD_IMPORT;
            return iMPORT;
        }

        #region Primitive Properties
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        public decimal ID_IMPORT
        {
            get
            {
                return this._ID_IMPORT;
            }
            set
            {
                // Re-setting the same ID stops here, before ReportPropertyChanging. At that call a
                // tracked, non-added entity would reject a key change.
                if (this._ID_IMPORT != value)
                {
                    this.ReportPropertyChanging("ID_IMPORT");
                    this._ID_IMPORT = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                    this.ReportPropertyChanged("ID_IMPORT");
                }
            }
        }
        private decimal _ID_IMPORT;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public string CONTENT
        {
            get
            {
                return this._CONTENT;
            }
            set
            {
                this.ReportPropertyChanging("CONTENT");
                // CONTENT accepts null and text of any length, because only null could be refused
                // and the true argument allows it.
                this._CONTENT = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("CONTENT");
            }
        }
        private string _CONTENT;
        #endregion

    }
}
