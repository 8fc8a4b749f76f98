/*
 * Represents one TYPE row keyed by the string TYPE_CODE, with a nullable TYPE_LABEL. MOVEMENT is
 * the collection side of FK_MOVEMENT_REFERENCE_TYPE and pairs with MOVEMENT.TYPE.
 * MOVEMENT.TYPE_SIG uses a separate association and is not reflected in this collection.
 */
namespace TelerikMvcApplication1.Models
{
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="Model", Name="TYPE")]
    [global::System.Serializable()]
    public class TYPE : global::System.Data.Objects.DataClasses.EntityObject
    {
        /// <summary>
        /// Create a new TYPE object.
        /// </summary>
        /// <param name="tYPE_CODE">Initial value of the TYPE_CODE property.</param>
        public static TYPE CreateTYPE(string tYPE_CODE)
        {
            TYPE tYPE = new TYPE();
            // This only sets the key. Passing null leaves TYPE_CODE null without throwing, because
            // the setter's inequality test is false against the initial null.
            tYPE.TYPE_CODE = tYPE_CODE;
            return tYPE;
        }

        #region Primitive Properties
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        public string TYPE_CODE
        {
            get
            {
                return this._TYPE_CODE;
            }
            set
            {
                // An unchanged code never reaches the change tracker. Codes differing only in
                // case, such as "a" and "A", count as different.
                if (this._TYPE_CODE != value)
                {
                    // A different key on a tracked, non-added TYPE is rejected by Entity Framework
                    // at this call.
                    this.ReportPropertyChanging("TYPE_CODE");
                    // The false argument makes SetValidValue throw for null once a non-null code
                    // is already set.
                    this._TYPE_CODE = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                    this.ReportPropertyChanged("TYPE_CODE");
                }
            }
        }
        private string _TYPE_CODE;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public string TYPE_LABEL
        {
            get
            {
                return this._TYPE_LABEL;
            }
            set
            {
                this.ReportPropertyChanging("TYPE_LABEL");
                // TYPE_LABEL may be null, and it is reported on each assignment.
                this._TYPE_LABEL = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("TYPE_LABEL");
            }
        }
        private string _TYPE_LABEL;
        #endregion

        #region Navigation Properties
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("Model", "FK_MOVEMENT_REFERENCE_TYPE", "MOVEMENT")]
        public global::System.Data.Objects.DataClasses.EntityCollection<TelerikMvcApplication1.Models.MOVEMENT> MOVEMENT
        {
            get
            {
                // This returns the movements linked through FK_MOVEMENT_REFERENCE_TYPE. It stays
                // empty for a new TYPE until links are made or loaded.
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<TelerikMvcApplication1.Models.MOVEMENT>("Model.FK_MOVEMENT_REFERENCE_TYPE", "MOVEMENT");
            }
            set
            {
                // Null is skipped so the existing collection survives. A non-null value is taken
                // over through InitializeRelatedCollection.
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<TelerikMvcApplication1.Models.MOVEMENT>("Model.FK_MOVEMENT_REFERENCE_TYPE", "MOVEMENT", value);
                }
            }
        }
        #endregion
    }
}
