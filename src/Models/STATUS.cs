/*
 * Represents one STATUS row keyed by the string STATUS_CODE, with a nullable STATUS_LABEL and a
 * nullable decimal STATUS_LEVEL. The MOVEMENT collection is the many end of
 * FK_MOVEMENT_REFERENCE_STATUS, matching MOVEMENT.STATUS, so linking from either side updates both
 * in memory. Only the key setter skips unchanged values, and every other assignment is reported to
 * the change tracker.
 */
namespace TelerikMvcApplication1.Models
{
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="Model", Name="STATUS")]
    [global::System.Serializable()]
    public class STATUS : global::System.Data.Objects.DataClasses.EntityObject
    {
        /// <summary>
        /// Create a new STATUS object.
        /// </summary>
        /// <param name="sTATUS_CODE">Initial value of the STATUS_CODE property.</param>
        public static STATUS CreateSTATUS(string sTATUS_CODE)
        {
            STATUS sTATUS = new STATUS();
            // A null code passed here stays null without an exception, because the setter compares
            // against the initial null field and skips the write.
            sTATUS.STATUS_CODE = sTATUS_CODE;
            return sTATUS;
        }

        #region Primitive Properties
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        public string STATUS_CODE
        {
            get
            {
                return this._STATUS_CODE;
            }
            set
            {
                // The key is compared with the string !=, so only an ordinally different code is
                // reported. For example, "OPEN" to "OPEN" does nothing, but "OPEN" to "Open" is a
                // change.
                if (this._STATUS_CODE != value)
                {
                    // This is where Entity Framework refuses a key change on an attached STATUS
                    // that is not in the Added state.
                    this.ReportPropertyChanging("STATUS_CODE");
                    // The false argument makes null throw, but only when the current code is
                    // non-null and so differs from it.
                    this._STATUS_CODE = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                    this.ReportPropertyChanged("STATUS_CODE");
                }
            }
        }
        private string _STATUS_CODE;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public string STATUS_LABEL
        {
            get
            {
                return this._STATUS_LABEL;
            }
            set
            {
                this.ReportPropertyChanging("STATUS_LABEL");
                // Null is allowed for the label. The true argument tells SetValidValue not to
                // throw.
                this._STATUS_LABEL = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("STATUS_LABEL");
            }
        }
        private string _STATUS_LABEL;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public global::System.Nullable<decimal> STATUS_LEVEL
        {
            get
            {
                return this._STATUS_LEVEL;
            }
            set
            {
                // STATUS_LEVEL is a nullable number. No range or ordering rule is applied in this
                // setter.
                this.ReportPropertyChanging("STATUS_LEVEL");
                // Null passes straight through and means no level.
                this._STATUS_LEVEL = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("STATUS_LEVEL");
            }
        }
        private global::System.Nullable<decimal> _STATUS_LEVEL;
        #endregion

        #region Navigation Properties
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("Model", "FK_MOVEMENT_REFERENCE_STATUS", "MOVEMENT")]
        public global::System.Data.Objects.DataClasses.EntityCollection<TelerikMvcApplication1.Models.MOVEMENT> MOVEMENT
        {
            get
            {
                // These are the movements whose STATUS reference is this entity. Add and Remove
                // here update each movement's STATUS.
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<TelerikMvcApplication1.Models.MOVEMENT>("Model.FK_MOVEMENT_REFERENCE_STATUS", "MOVEMENT");
            }
            set
            {
                // A null assignment is ignored. InitializeRelatedCollection takes only a non-null
                // collection, as used when deserializing.
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<TelerikMvcApplication1.Models.MOVEMENT>("Model.FK_MOVEMENT_REFERENCE_STATUS", "MOVEMENT", value);
                }
            }
        }
        #endregion
    }
}
