/*
 * Maps one pointsTable record of the dataModel conceptual model to an Entity Framework entity with
 * change tracking, relationships and validation for data binding. Each scalar setter stores its
 * value between ReportPropertyChanging and ReportPropertyChanged so the state manager sees the
 * edit. The two navigation properties reach the related operatorTable and vip_UserTable through
 * the RelationshipManager. The IDataErrorInfo members read pt_积分减少 and pt_备注 and pass them to
 * AppState helpers. CreatepointsTable fills only the required columns that have no default.
 */
namespace lanvalin
{
    using System;
    using System.ComponentModel;
    using System.Data.EntityClient;
    using System.Data.Objects;
    using System.Data.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
    using Common;

    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    [EdmEntityTypeAttribute(NamespaceName="dataModel", Name="pointsTable")]
    public class pointsTable : EntityObject, IDataErrorInfo
    {
        /// <summary>
        /// Whole-record message for IDataErrorInfo. Either helper returning true gives the one
        /// fixed message; only when both return false is the record free of errors. A null pt_积分减少
        /// is checked as 0.
        /// </summary>
        public string Error
        {
            // The helpers are called on every read, so the result follows the current field values
            // and nothing is cached.
            get
            {
                // The || short-circuits, so when IsCountOverLimit returns true, IsTooLong is not
                // called.
                if (AppState.GetInstance().IsCountOverLimit(pt_积分减少.GetValueOrDefault()) || AppState.GetInstance().IsTooLong(pt_备注))
                {
                    return "积分不能为负数(pt_积分减少)";
                 }
                else
                {
                    // Returning null tells binding consumers that the record has no error.
                    return null;
                }
            }
        }
        /// <summary>
        /// Per-column message for IDataErrorInfo. Only "pt_积分减少" and "pt_备注" are checked; any other
        /// column name returns null.
        /// </summary>
        public string this[string columnName]
        {
            get
            {
                // The == comparison is ordinal and case-sensitive, so a name such as "PT_积分减少"
                // falls through to the final null.
                if (columnName == "pt_积分减少")
                {
                    // A record whose pt_积分减少 was set to null is checked as if it held 0.
                    if (AppState.GetInstance().IsCountOverLimit(pt_积分减少.GetValueOrDefault()))
                    {
                        return "积分不能为负数(pt_积分减少)";
                    }
                }
                if (columnName == "pt_备注")
                {
                    if (AppState.GetInstance().IsTooLong(pt_备注))
                    {
                        return "备注长度不能超过255";
                    }
                }
                // Reached for unmatched column names, or when the matched column's check passes.
                return null;
            }
        }
        #region 工厂方法
    
        /// <summary>
        /// 创建一个新的 pointsTable 对象。
        /// </summary>
        /// <param name="id">Id 的初始值。</param>
        /// <param name="pt_兑换时间">pt_兑换时间 的初始值。</param>
        /// <param name="pt_兑换类型">pt_兑换类型 的初始值。</param>
        public static pointsTable CreatepointsTable(global::System.Int64 id, global::System.DateTime pt_兑换时间, global::System.String pt_兑换类型)
        {
            // pt_积分增加, pt_积分减少 and pt_剩余积分 keep their field initializers of 0, and pt_备注 stays
            // null.
            pointsTable pointsTable = new pointsTable();
            pointsTable.Id = id;
            pointsTable.pt_兑换时间 = pt_兑换时间;
            // Passing null for pt_兑换类型 throws here, because its setter validates with nullable set
            // to false.
            pointsTable.pt_兑换类型 = pt_兑换类型;
            return pointsTable;
        }

        #endregion

        #region 标量属性
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int64 Id
        {
            get
            {
                return _Id;
            }
            set
            {
                // Only the key setter skips unchanged values, so assigning the same Id raises no
                // change events. Entity Framework throws from ReportPropertyChanging if the key of
                // an entity it tracks as Unchanged or Modified is changed.
                if (_Id != value)
                {
                    // The Changing/Changed pair brackets the store so the state manager can record
                    // both the old and the new value.
                    ReportPropertyChanging("Id");
                    _Id = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("Id");
                }
            }
        }
        private global::System.Int64 _Id;
        #endregion

    
        #region 标量属性
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.DateTime pt_兑换时间
        {
            get
            {
                return _pt_兑换时间;
            }
            set
            {
                // Unlike Id, this setter reports a change even when the same value is assigned
                // again.
                ReportPropertyChanging("pt_兑换时间");
                _pt_兑换时间 = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("pt_兑换时间");
            }
        }
        private global::System.DateTime _pt_兑换时间;

        #endregion

    
        #region 标量属性
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String pt_兑换类型
        {
            get
            {
                return _pt_兑换类型;
            }
            set
            {
                ReportPropertyChanging("pt_兑换类型");
                // The false flag makes SetValidValue throw a ConstraintException for null,
                // matching IsNullable=false.
                _pt_兑换类型 = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("pt_兑换类型");
            }
        }
        private global::System.String _pt_兑换类型;

        #endregion

    
        #region 标量属性
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> pt_积分增加
        {
            get
            {
                return _pt_积分增加;
            }
            set
            {
                ReportPropertyChanging("pt_积分增加");
                _pt_积分增加 = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("pt_积分增加");
            }
        }
        /// <summary>
        /// Starts at 0 rather than null, so a new record reads 0 here until something sets it to
        /// null.
        /// </summary>
        private Nullable<global::System.Int32> _pt_积分增加 = (Nullable<int>)0;

        #endregion

    
        #region 标量属性
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> pt_积分减少
        {
            get
            {
                return _pt_积分减少;
            }
            set
            {
                ReportPropertyChanging("pt_积分减少");
                _pt_积分减少 = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("pt_积分减少");
            }
        }
        /// <summary>
        /// Starts at 0 as well. Validation reads null and 0 alike through GetValueOrDefault.
        /// </summary>
        private Nullable<global::System.Int32> _pt_积分减少 = (Nullable<int>)0;

        #endregion

    
        #region 标量属性
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 pt_剩余积分
        {
            get
            {
                return _pt_剩余积分;
            }
            set
            {
                ReportPropertyChanging("pt_剩余积分");
                _pt_剩余积分 = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("pt_剩余积分");
            }
        }
        /// <summary>
        /// The non-nullable column defaults to 0, which is why the factory method does not need a
        /// parameter for it.
        /// </summary>
        private global::System.Int32 _pt_剩余积分 = 0;

        #endregion

    
        #region 标量属性
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String pt_备注
        {
            get
            {
                return _pt_备注;
            }
            set
            {
                ReportPropertyChanging("pt_备注");
                // The true flag allows null. Length is not checked here, only through the
                // IDataErrorInfo members.
                _pt_备注 = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("pt_备注");
            }
        }
        private global::System.String _pt_备注;

        #endregion

    
        #region 导航属性
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnore()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("dataModel", "operatorTablepointsTable", "operatorTable")]
        public operatorTable operatorTable
        {
            get
            {
                // The relationship name and role must match the
                // EdmRelationshipNavigationPropertyAttribute above, or the RelationshipManager
                // cannot resolve the reference.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<operatorTable>("dataModel.operatorTablepointsTable", "operatorTable").Value;
            }
            // Assigning Value sets the link to the given operatorTable. Assigning null removes the
            // link.
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<operatorTable>("dataModel.operatorTablepointsTable", "operatorTable").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<operatorTable> operatorTableReference
        {
            get
            {
                // This returns the same EntityReference that backs operatorTable, with its Load
                // and IsLoaded members for explicit loading.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<operatorTable>("dataModel.operatorTablepointsTable", "operatorTable");
            }
            set
            {
                // Null is ignored, so the existing reference stays in place.
                // InitializeRelatedReference attaches a reference built elsewhere, such as by
                // deserialization, to this entity.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<operatorTable>("dataModel.operatorTablepointsTable", "operatorTable", value);
                }
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnore()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("dataModel", "vip_UserTablepointsTable", "vip_UserTable")]
        public vip_UserTable vip_UserTable
        {
            get
            {
                // Works like operatorTable, but through the dataModel.vip_UserTablepointsTable
                // relationship with the vip_UserTable role.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<vip_UserTable>("dataModel.vip_UserTablepointsTable", "vip_UserTable").Value;
            }
            // Assigning null removes the link to the vip_UserTable record.
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<vip_UserTable>("dataModel.vip_UserTablepointsTable", "vip_UserTable").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<vip_UserTable> vip_UserTableReference
        {
            get
            {
                // Returns the EntityReference behind vip_UserTable, for explicit loading or for
                // inspecting the reference.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<vip_UserTable>("dataModel.vip_UserTablepointsTable", "vip_UserTable");
            }
            set
            {
                // As with operatorTableReference, a null value leaves the current reference
                // untouched.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<vip_UserTable>("dataModel.vip_UserTablepointsTable", "vip_UserTable", value);
                }
            }
        }

        #endregion

    }

}
