/*
 * Represents one tracked row of MOVEMENT, keyed by the string REFERENCE. It points to one
 * SEVERITY, one STATUS, one TYPE and one TYPE_SIG, and to many COMMENTS. Scalar setters report
 * each write to Entity Framework before and after storing it, and only REFERENCE skips unchanged
 * values. Each navigation property goes through the RelationshipManager using an association name
 * and role name that must match the conceptual model. For COMMENTS, SEVERITY, STATUS and TYPE
 * those same names appear on the opposite entity's property, so assigning one end updates the
 * other in memory. The string codes beside the references are plain scalars that the setters never
 * check against them.
 */
namespace TelerikMvcApplication1.Models
{
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="Model", Name="MOVEMENT")]
    [global::System.Serializable()]
    public class MOVEMENT : global::System.Data.Objects.DataClasses.EntityObject
    {
        /// <summary>
        /// Create a new MOVEMENT object.
        /// </summary>
        /// <param name="rEFERENCE">Initial value of the REFERENCE property.</param>
        public static MOVEMENT CreateMOVEMENT(string rEFERENCE)
        {
            // Only REFERENCE is passed to the factory. Every other scalar and reference starts
            // null, and the COMMENTS collection starts empty.
            MOVEMENT mOVEMENT = new MOVEMENT();
            // REFERENCE's setter runs SetValidValue only when the value differs from the current
            // null field. So CreateMOVEMENT(null) leaves REFERENCE null without throwing. A
            // non-null string such as "M1" is stored and reported.
            mOVEMENT.REFERENCE = rEFERENCE;
            return mOVEMENT;
        }

        #region Primitive Properties
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public string SEVERITY_CODE
        {
            get
            {
                return this._SEVERITY_CODE;
            }
            set
            {
                // The property name passed here must match the model's property name exactly,
                // because the change tracker looks the member up by this string.
                this.ReportPropertyChanging("SEVERITY_CODE");
                // Null is allowed here through the true argument. By contrast,
                // SEVERITY.SEVERITY_CODE on the related entity passes false.
                this._SEVERITY_CODE = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("SEVERITY_CODE");
            }
        }
        private string _SEVERITY_CODE;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public string STATUS_CODE
        {
            get
            {
                return this._STATUS_CODE;
            }
            set
            {
                // Same pattern as SEVERITY_CODE: nullable, with no equality guard. Each assignment
                // is reported as a change, and nothing here compares it with the STATUS reference.
                this.ReportPropertyChanging("STATUS_CODE");
                this._STATUS_CODE = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("STATUS_CODE");
            }
        }
        private string _STATUS_CODE;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public string TYPE_CODE_SIG
        {
            get
            {
                return this._TYPE_CODE_SIG;
            }
            set
            {
                // The scalar is spelled TYPE_CODE_SIG while the matching navigation is TYPE_SIG.
                // Both spellings must stay exactly as the model names them.
                this.ReportPropertyChanging("TYPE_CODE_SIG");
                this._TYPE_CODE_SIG = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("TYPE_CODE_SIG");
            }
        }
        private string _TYPE_CODE_SIG;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public string TYPE_CODE
        {
            get
            {
                return this._TYPE_CODE;
            }
            set
            {
                this.ReportPropertyChanging("TYPE_CODE");
                // TYPE_CODE is stored independently of the TYPE reference. Setting one does not
                // change the other in this class.
                this._TYPE_CODE = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("TYPE_CODE");
            }
        }
        private string _TYPE_CODE;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public global::System.Nullable<global::System.DateTime> REQUEST_DATE
        {
            get
            {
                return this._REQUEST_DATE;
            }
            set
            {
                // Null means no request date. The setter does not compare this with
                // PROCESSING_DATE, DELIVERY_DATE or CLOSING_DATE, so no order among the four dates
                // is enforced here.
                this.ReportPropertyChanging("REQUEST_DATE");
                this._REQUEST_DATE = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("REQUEST_DATE");
            }
        }
        private global::System.Nullable<global::System.DateTime> _REQUEST_DATE;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public global::System.Nullable<global::System.DateTime> PROCESSING_DATE
        {
            get
            {
                return this._PROCESSING_DATE;
            }
            set
            {
                this.ReportPropertyChanging("PROCESSING_DATE");
                // PROCESSING_DATE accepts null and any DateTime, and is reported on every
                // assignment.
                this._PROCESSING_DATE = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("PROCESSING_DATE");
            }
        }
        private global::System.Nullable<global::System.DateTime> _PROCESSING_DATE;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public global::System.Nullable<global::System.DateTime> DELIVERY_DATE
        {
            get
            {
                return this._DELIVERY_DATE;
            }
            set
            {
                this.ReportPropertyChanging("DELIVERY_DATE");
                // DELIVERY_DATE follows the same nullable rule, with no check against the other
                // dates.
                this._DELIVERY_DATE = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("DELIVERY_DATE");
            }
        }
        private global::System.Nullable<global::System.DateTime> _DELIVERY_DATE;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public global::System.Nullable<global::System.DateTime> CLOSING_DATE
        {
            get
            {
                return this._CLOSING_DATE;
            }
            set
            {
                this.ReportPropertyChanging("CLOSING_DATE");
                // CLOSING_DATE may be set while the earlier dates are still null. Nothing here
                // requires them first.
                this._CLOSING_DATE = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("CLOSING_DATE");
            }
        }
        private global::System.Nullable<global::System.DateTime> _CLOSING_DATE;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public string IN_CHARGE
        {
            get
            {
                return this._IN_CHARGE;
            }
            set
            {
                this.ReportPropertyChanging("IN_CHARGE");
                // IN_CHARGE is free text. It accepts null and is reported even when unchanged.
                this._IN_CHARGE = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("IN_CHARGE");
            }
        }
        private string _IN_CHARGE;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public string TITLE
        {
            get
            {
                return this._TITLE;
            }
            set
            {
                this.ReportPropertyChanging("TITLE");
                // TITLE may be null or of any length, since SetValidValue only checks for null and
                // null is allowed.
                this._TITLE = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("TITLE");
            }
        }
        private string _TITLE;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        public string REFERENCE
        {
            get
            {
                return this._REFERENCE;
            }
            set
            {
                // The string != compares ordinally and is case-sensitive. So "abc" to "ABC" counts
                // as a change and is reported as a key change.
                if (this._REFERENCE != value)
                {
                    // On a tracked entity that is not in the Added state, Entity Framework refuses
                    // a key change at this call. Set REFERENCE before attaching or while the
                    // entity is Added.
                    this.ReportPropertyChanging("REFERENCE");
                    // The false argument makes SetValidValue throw for null. This line is reached
                    // only when the value differs, so null is refused only after a non-null key
                    // has been set. For example, going from "M1" to null throws.
                    this._REFERENCE = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                    this.ReportPropertyChanged("REFERENCE");
                }
            }
        }
        private string _REFERENCE;
        #endregion

        #region Navigation Properties
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("Model", "FK_REFERENCE_MOVEMENT", "COMMENTS")]
        public global::System.Data.Objects.DataClasses.EntityCollection<TelerikMvcApplication1.Models.COMMENTS> COMMENTS
        {
            get
            {
                // This returns the live EntityCollection of comments whose MOVEMENT end points
                // here. Add and Remove on it also update each comment's MOVEMENT reference.
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<TelerikMvcApplication1.Models.COMMENTS>("Model.FK_REFERENCE_MOVEMENT", "COMMENTS");
            }
            set
            {
                // Null is ignored, so assigning null never clears the collection. A non-null
                // collection is adopted through InitializeRelatedCollection, which is meant for
                // deserialization.
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<TelerikMvcApplication1.Models.COMMENTS>("Model.FK_REFERENCE_MOVEMENT", "COMMENTS", value);
                }
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("Model", "FK_MOVEMENT_REFERENCE_SEVERITY", "SEVERITY")]
        public TelerikMvcApplication1.Models.SEVERITY SEVERITY
        {
            get
            {
                // This returns the SEVERITY at the SEVERITY role of
                // FK_MOVEMENT_REFERENCE_SEVERITY, or null when none is attached or loaded.
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<TelerikMvcApplication1.Models.SEVERITY>("Model.FK_MOVEMENT_REFERENCE_SEVERITY", "SEVERITY").Value;
            }
            // Setting a severity moves this movement into that severity's MOVEMENT collection and
            // out of the previous one's. Setting null detaches it.
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<TelerikMvcApplication1.Models.SEVERITY>("Model.FK_MOVEMENT_REFERENCE_SEVERITY", "SEVERITY").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public global::System.Data.Objects.DataClasses.EntityReference<TelerikMvcApplication1.Models.SEVERITY> SEVERITYReference
        {
            get
            {
                // This gives callers the EntityReference itself, for Load, IsLoaded or EntityKey,
                // without materialising the severity. Browsable(false) hides it from designers.
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<TelerikMvcApplication1.Models.SEVERITY>("Model.FK_MOVEMENT_REFERENCE_SEVERITY", "SEVERITY");
            }
            set
            {
                // A null assignment is skipped, leaving the current severity link untouched.
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<TelerikMvcApplication1.Models.SEVERITY>("Model.FK_MOVEMENT_REFERENCE_SEVERITY", "SEVERITY", value);
                }
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("Model", "FK_MOVEMENT_REFERENCE_STATUS", "STATUS")]
        public TelerikMvcApplication1.Models.STATUS STATUS
        {
            get
            {
                // This follows FK_MOVEMENT_REFERENCE_STATUS to the single STATUS, or returns null
                // if none is attached or loaded.
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<TelerikMvcApplication1.Models.STATUS>("Model.FK_MOVEMENT_REFERENCE_STATUS", "STATUS").Value;
            }
            // Relationship fixup keeps STATUS.MOVEMENT on both the old and new status in step with
            // this assignment.
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<TelerikMvcApplication1.Models.STATUS>("Model.FK_MOVEMENT_REFERENCE_STATUS", "STATUS").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public global::System.Data.Objects.DataClasses.EntityReference<TelerikMvcApplication1.Models.STATUS> STATUSReference
        {
            get
            {
                // This returns the same EntityReference the STATUS property reads through, so
                // loading it here also fills STATUS.
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<TelerikMvcApplication1.Models.STATUS>("Model.FK_MOVEMENT_REFERENCE_STATUS", "STATUS");
            }
            set
            {
                // Null is ignored. A non-null reference is adopted as the serialized state of this
                // link.
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<TelerikMvcApplication1.Models.STATUS>("Model.FK_MOVEMENT_REFERENCE_STATUS", "STATUS", value);
                }
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("Model", "FK_MOVEMENT_REFERENCE_TYPE", "TYPE")]
        public TelerikMvcApplication1.Models.TYPE TYPE
        {
            get
            {
                // This uses the FK_MOVEMENT_REFERENCE_TYPE association, which is distinct from the
                // TYPE_SIG one. A movement can point to one TYPE and one TYPE_SIG independently.
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<TelerikMvcApplication1.Models.TYPE>("Model.FK_MOVEMENT_REFERENCE_TYPE", "TYPE").Value;
            }
            // Assigning here adds this movement to the new TYPE's MOVEMENT collection and removes
            // it from the old one's.
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<TelerikMvcApplication1.Models.TYPE>("Model.FK_MOVEMENT_REFERENCE_TYPE", "TYPE").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public global::System.Data.Objects.DataClasses.EntityReference<TelerikMvcApplication1.Models.TYPE> TYPEReference
        {
            get
            {
                // This exposes the TYPE link for explicit Load or for setting EntityKey when the
                // TYPE entity is not in memory.
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<TelerikMvcApplication1.Models.TYPE>("Model.FK_MOVEMENT_REFERENCE_TYPE", "TYPE");
            }
            set
            {
                // A null assignment leaves the existing TYPE reference unchanged.
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<TelerikMvcApplication1.Models.TYPE>("Model.FK_MOVEMENT_REFERENCE_TYPE", "TYPE", value);
                }
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("Model", "FK_MOVEMENT_REFERENCE_TYPE_SIG", "TYPE_SIG")]
        public TelerikMvcApplication1.Models.TYPE_SIG TYPE_SIG
        {
            get
            {
                // This reads the TYPE_SIG role of FK_MOVEMENT_REFERENCE_TYPE_SIG, and is null when
                // nothing is attached or loaded.
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<TelerikMvcApplication1.Models.TYPE_SIG>("Model.FK_MOVEMENT_REFERENCE_TYPE_SIG", "TYPE_SIG").Value;
            }
            // The association name and role here must match the model's TYPE_SIG relationship
            // exactly. A mismatch makes the RelationshipManager throw on access.
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<TelerikMvcApplication1.Models.TYPE_SIG>("Model.FK_MOVEMENT_REFERENCE_TYPE_SIG", "TYPE_SIG").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public global::System.Data.Objects.DataClasses.EntityReference<TelerikMvcApplication1.Models.TYPE_SIG> TYPE_SIGReference
        {
            get
            {
                // This returns the EntityReference used by TYPE_SIG, so Load on it makes TYPE_SIG
                // readable.
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<TelerikMvcApplication1.Models.TYPE_SIG>("Model.FK_MOVEMENT_REFERENCE_TYPE_SIG", "TYPE_SIG");
            }
            set
            {
                // Null is ignored. Only a non-null reference replaces the link, through
                // InitializeRelatedReference.
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<TelerikMvcApplication1.Models.TYPE_SIG>("Model.FK_MOVEMENT_REFERENCE_TYPE_SIG", "TYPE_SIG", value);
                }
            }
        }
        #endregion
    }
}
