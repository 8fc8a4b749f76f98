/*
 * Represents one SEVERITY row keyed by the string SEVERITY_CODE, with a nullable SEVERITY_LABEL.
 * Its MOVEMENT collection is the many end of FK_MOVEMENT_REFERENCE_SEVERITY, mirroring
 * MOVEMENT.SEVERITY. Adding a movement here sets that movement's SEVERITY, and the reverse also
 * holds.
 */
namespace TelerikMvcApplication1.Models
{
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="Model", Name="SEVERITY")]
    [global::System.Serializable()]
    public class SEVERITY : global::System.Data.Objects.DataClasses.EntityObject
    {
        /// <summary>
        /// Create a new SEVERITY object.
        /// </summary>
        /// <param name="sEVERITY_CODE">Initial value of the SEVERITY_CODE property.</param>
        public static SEVERITY CreateSEVERITY(string sEVERITY_CODE)
        {
            SEVERITY sEVERITY = new SEVERITY();
            // CreateSEVERITY(null) does not throw. The field starts null, so the setter's
            // inequality test fails and SetValidValue is never reached.
            sEVERITY.SEVERITY_CODE = sEVERITY_CODE;
            return sEVERITY;
        }

        #region Primitive Properties
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        public string SEVERITY_CODE
        {
            get
            {
                return this._SEVERITY_CODE;
            }
            set
            {
                // Ordinal, case-sensitive comparison: "high" and "HIGH" are different keys, so a
                // case-only edit is a key change.
                if (this._SEVERITY_CODE != value)
                {
                    // On a tracked, non-added SEVERITY, Entity Framework refuses a key change at
                    // this call.
                    this.ReportPropertyChanging("SEVERITY_CODE");
                    // The false argument rejects null. This is reached only when the value
                    // differs, for example going from "H" to null.
                    this._SEVERITY_CODE = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                    this.ReportPropertyChanged("SEVERITY_CODE");
                }
            }
        }
        private string _SEVERITY_CODE;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public string SEVERITY_LABEL
        {
            get
            {
                return this._SEVERITY_LABEL;
            }
            set
            {
                this.ReportPropertyChanging("SEVERITY_LABEL");
                // The label may be null, and every assignment is reported even if unchanged.
                this._SEVERITY_LABEL = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("SEVERITY_LABEL");
            }
        }
        private string _SEVERITY_LABEL;
        #endregion

        #region Navigation Properties
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("Model", "FK_MOVEMENT_REFERENCE_SEVERITY", "MOVEMENT")]
        public global::System.Data.Objects.DataClasses.EntityCollection<TelerikMvcApplication1.Models.MOVEMENT> MOVEMENT
        {
            get
            {
                // This returns the live collection of movements that point at this severity. It is
                // empty for a new SEVERITY until movements are linked or loaded.
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<TelerikMvcApplication1.Models.MOVEMENT>("Model.FK_MOVEMENT_REFERENCE_SEVERITY", "MOVEMENT");
            }
            set
            {
                // Null assignments are dropped, so the current collection is kept. A non-null one
                // is adopted as deserialized state.
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<TelerikMvcApplication1.Models.MOVEMENT>("Model.FK_MOVEMENT_REFERENCE_SEVERITY", "MOVEMENT", value);
                }
            }
        }
        #endregion
    }
}
