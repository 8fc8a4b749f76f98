/*
 * Represents one row of MANAGEMENT_RULES as an Entity Framework entity keyed by the decimal
 * ID_RULE. A nullable decimal ID and nullable strings RULE and COMMENT sit beside the key. The
 * class declares no navigation properties, so ID is a plain number here and no relationship is
 * loaded or fixed up through it. Every setter reports its write to the context's change tracker
 * before and after storing it. Only the key setter skips an assignment whose value is unchanged.
 */
namespace TelerikMvcApplication1.Models
{
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="Model", Name="MANAGEMENT_RULES")]
    [global::System.Serializable()]
    public class MANAGEMENT_RULES : global::System.Data.Objects.DataClasses.EntityObject
    {
        /// <summary>
        /// Create a new MANAGEMENT_RULES object.
        /// </summary>
        /// <param name="iD_RULE">Initial value of the ID_RULE property.</param>
        public static MANAGEMENT_RULES CreateMANAGEMENT_RULES(decimal iD_RULE)
        {
            MANAGEMENT_RULES mANAGEMENT_RULES = new MANAGEMENT_RULES();
            // The factory fills only ID_RULE. ID, RULE and COMMENT stay null until set.
            mANAGEMENT_RULES.ID_RULE = iD_RULE;
            return mANAGEMENT_RULES;
        }

        #region Primitive Properties
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        public decimal ID_RULE
        {
            get
            {
                return this._ID_RULE;
            }
            set
            {
                // An unchanged key never reaches the change tracker. On an attached, non-added
                // entity, a different key would be refused at ReportPropertyChanging.
                if (this._ID_RULE != value)
                {
                    this.ReportPropertyChanging("ID_RULE");
                    this._ID_RULE = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                    this.ReportPropertyChanged("ID_RULE");
                }
            }
        }
        private decimal _ID_RULE;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public global::System.Nullable<decimal> ID
        {
            get
            {
                return this._ID;
            }
            set
            {
                // ID is not part of the key, so it has no equality guard and can change on a
                // tracked entity. Every assignment is reported, even one that repeats the current
                // value.
                this.ReportPropertyChanging("ID");
                // Nullable<decimal> accepts null, which means ID holds no value.
                this._ID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("ID");
            }
        }
        private global::System.Nullable<decimal> _ID;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public string RULE
        {
            get
            {
                return this._RULE;
            }
            set
            {
                this.ReportPropertyChanging("RULE");
                // RULE may be null, and the true argument stops SetValidValue from throwing on it.
                this._RULE = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("RULE");
            }
        }
        private string _RULE;
    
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
                // COMMENT follows the same nullable-string rule as RULE. It is reported on every
                // assignment.
                this._COMMENT = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("COMMENT");
            }
        }
        private string _COMMENT;
        #endregion

    }
}
