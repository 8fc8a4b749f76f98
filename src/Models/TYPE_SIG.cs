/*
 * Entity Framework entity keyed by TYPE_SIG_CODE, with an optional label. It is the one side of
 * FK_MOVEMENT_REFERENCE_TYPE_SIG, and its MOVEMENT collection holds the movements that refer to
 * it. Each property write is wrapped in ReportPropertyChanging and ReportPropertyChanged calls so
 * that the change tracker sees the edit. The navigation collection has no backing field: it is
 * read and attached through the RelationshipManager by relationship and role name.
 */
namespace TelerikMvcApplication1.Models
{
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="Model", Name="TYPE_SIG")]
    [global::System.Serializable()]
    public class TYPE_SIG : global::System.Data.Objects.DataClasses.EntityObject
    {
        /// <summary>
        /// Create a new TYPE_SIG object.
        /// </summary>
        /// <param name="tYPE_SIG_CODE">Initial value of the TYPE_SIG_CODE property.</param>
        public static TYPE_SIG CreateTYPE_SIG(string tYPE_SIG_CODE)
        {
            // Sets only the key, the one non-nullable property; the label starts as null.
            TYPE_SIG tYPE_SIG = new TYPE_SIG();
            tYPE_SIG.TYPE_SIG_CODE = tYPE_SIG_CODE;
            return tYPE_SIG;
        }

        #region Primitive Properties
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        public string TYPE_SIG_CODE
        {
            get
            {
                return this._TYPE_SIG_CODE;
            }
            set
            {
                // Assigning the current code again raises no change events. SetValidValue with
                // false rejects null, because the key may not be null.
                if (this._TYPE_SIG_CODE != value)
                {
                    this.ReportPropertyChanging("TYPE_SIG_CODE");
                    this._TYPE_SIG_CODE = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                    this.ReportPropertyChanged("TYPE_SIG_CODE");
                }
            }
        }
        private string _TYPE_SIG_CODE;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public string TYPE_SIG_LABEL
        {
            get
            {
                return this._TYPE_SIG_LABEL;
            }
            set
            {
                // Unlike the key, the label reports a change on every assignment, even of the same
                // value, and it accepts null.
                this.ReportPropertyChanging("TYPE_SIG_LABEL");
                this._TYPE_SIG_LABEL = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("TYPE_SIG_LABEL");
            }
        }
        private string _TYPE_SIG_LABEL;
        #endregion

        #region Navigation Properties
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("Model", "FK_MOVEMENT_REFERENCE_TYPE_SIG", "MOVEMENT")]
        public global::System.Data.Objects.DataClasses.EntityCollection<TelerikMvcApplication1.Models.MOVEMENT> MOVEMENT
        {
            get
            {
                // The relationship name and the role name must match the assembly-level
                // EdmRelationshipAttribute for FK_MOVEMENT_REFERENCE_TYPE_SIG, or no collection is
                // found.
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<TelerikMvcApplication1.Models.MOVEMENT>("Model.FK_MOVEMENT_REFERENCE_TYPE_SIG", "MOVEMENT");
            }
            set
            {
                // Assigning null leaves the relationship as it is; only a non-null collection is
                // initialized into the relationship manager.
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<TelerikMvcApplication1.Models.MOVEMENT>("Model.FK_MOVEMENT_REFERENCE_TYPE_SIG", "MOVEMENT", value);
                }
            }
        }
        #endregion
    }
}
