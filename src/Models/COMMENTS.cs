/*
 * Maps one row of the COMMENTS entity set in the "Model" conceptual model onto an Entity Framework
 * EntityObject keyed by the decimal ID_COMMENT. Each scalar setter wraps its write in
 * ReportPropertyChanging and ReportPropertyChanged, so the ObjectContext change tracker and any
 * PropertyChanged listeners see the edit. MOVEMENT and MOVEMENTReference reach the owning movement
 * through the RelationshipManager under the FK_REFERENCE_MOVEMENT association. The other end of
 * that association is the COMMENTS collection on MOVEMENT, so changing either side updates the
 * other in memory.
 */
namespace TelerikMvcApplication1.Models
{
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="Model", Name="COMMENTS")]
    [global::System.Serializable()]
    public class COMMENTS : global::System.Data.Objects.DataClasses.EntityObject
    {
        /// <summary>
        /// Create a new COMMENTS object.
        /// </summary>
        /// <param name="iD_COMMENT">Initial value of the ID_COMMENT property.</param>
        public static COMMENTS CreateCOMMENTS(decimal iD_COMMENT)
        {
            // The factory sets only the key. ID_MOVEMENT, COMMENT, DATE and the MOVEMENT link stay
            // null until they are assigned.
            COMMENTS cOMMENTS = new COMMENTS();
            // This goes through the property setter rather than the field. Passing 0 matches the
            // field's default, so the setter's guard skips reporting and the key simply stays 0.
            cOMMENTS.ID_COMMENT = iD_COMMENT;
            return cOMMENTS;
        }

        #region Primitive Properties
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        public decimal ID_COMMENT
        {
            get
            {
                return this._ID_COMMENT;
            }
            set
            {
                // Reassigning the current key value never reaches ReportPropertyChanging. That
                // matters because Entity Framework rejects key changes on a tracked entity that is
                // not in the Added state.
                if (this._ID_COMMENT != value)
                {
                    // This call must come before the write, because the tracker takes the original
                    // value here. ReportPropertyChanged afterwards must name the same property.
                    this.ReportPropertyChanging("ID_COMMENT");
                    // A non-nullable decimal has nothing for SetValidValue to reject, so the value
                    // passes through unchanged.
                    this._ID_COMMENT = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                    this.ReportPropertyChanged("ID_COMMENT");
                }
            }
        }
        private decimal _ID_COMMENT;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public string ID_MOVEMENT
        {
            get
            {
                return this._ID_MOVEMENT;
            }
            set
            {
                this.ReportPropertyChanging("ID_MOVEMENT");
                // Unlike the key setter there is no equality guard, so assigning the same text
                // still raises both notifications. The true argument lets null through.
                this._ID_MOVEMENT = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("ID_MOVEMENT");
            }
        }
        private string _ID_MOVEMENT;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public string COMMENT
        {
            get
            {
                return this._COMMENT;
            }
            set
            {
                this.ReportPropertyChanging("COMMENT");
                // SetValidValue checks strings only for null, and null is allowed here, so text of
                // any length is stored as given.
                this._COMMENT = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("COMMENT");
            }
        }
        private string _COMMENT;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public global::System.Nullable<global::System.DateTime> DATE
        {
            get
            {
                return this._DATE;
            }
            set
            {
                this.ReportPropertyChanging("DATE");
                // A null DATE means no date is recorded, and SetValidValue accepts it as is.
                this._DATE = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("DATE");
            }
        }
        private global::System.Nullable<global::System.DateTime> _DATE;
        #endregion

        #region Navigation Properties
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("Model", "FK_REFERENCE_MOVEMENT", "MOVEMENT")]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public TelerikMvcApplication1.Models.MOVEMENT MOVEMENT
        {
            get
            {
                // Value is the MOVEMENT held at the MOVEMENT role of FK_REFERENCE_MOVEMENT. It is
                // null when no movement is attached or loaded.
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<TelerikMvcApplication1.Models.MOVEMENT>("Model.FK_REFERENCE_MOVEMENT", "MOVEMENT").Value;
            }
            // Assigning a movement adds this comment to that movement's COMMENTS collection and
            // removes it from any previous one's. Assigning null detaches it.
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<TelerikMvcApplication1.Models.MOVEMENT>("Model.FK_REFERENCE_MOVEMENT", "MOVEMENT").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.ComponentModel.BrowsableAttribute(false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityReference<TelerikMvcApplication1.Models.MOVEMENT> MOVEMENTReference
        {
            get
            {
                // This returns the EntityReference itself, so callers can use Load, IsLoaded or
                // EntityKey without fetching the movement.
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<TelerikMvcApplication1.Models.MOVEMENT>("Model.FK_REFERENCE_MOVEMENT", "MOVEMENT");
            }
            set
            {
                // A null assignment is ignored and the current reference stays in place. A
                // non-null one is adopted through InitializeRelatedReference, which exists for
                // restoring references after deserialization.
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<TelerikMvcApplication1.Models.MOVEMENT>("Model.FK_REFERENCE_MOVEMENT", "MOVEMENT", value);
                }
            }
        }
        #endregion
    }
}
