namespace lanvalin {
    /// <summary>
    /// 没有元数据文档可用。
    /// </summary>
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="dataModel", Name="vip_UserTable")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    public class vip_UserTable : global::System.Data.Objects.DataClasses.EntityObject, global::System.ComponentModel.IDataErrorInfo {
        #region Error
        /// <summary>
        /// Gets an error message indicating what is wrong with this object.
        /// </summary>
        public string Error {
            get {
                string result = null;
            
                if (global::Common.AppState.GetInstance().IsEmptyOrTooLong(this.vip_会员编号)
                    || global::Common.AppState.GetInstance().IsEmptyOrTooLong(this.vip_姓名)
                    || global::Common.AppState.GetInstance().IsTooLong(this.vip_联系电话)
                    || global::Common.AppState.GetInstance().IsTooLong(this.vip_联系地址)
                    || global::Common.AppState.GetInstance().IsCountOverLimit(this.vip_积分)
                    || global::Common.AppState.GetInstance().IsAmountOverLimit(this.vip_消费累计)
                    || global::Common.AppState.GetInstance().IsAmountOverLimit(this.vip_可用金额)
                    || global::Common.AppState.GetInstance().IsTooLong(this.vip_备注信息)
                    || global::Common.AppState.GetInstance().IsTooLong(this.vip_卡内号))
                    result = "对象内有一个或多个属性红色标识，以提醒不要有空的值!";
            
                return result;
            }
        }

        #endregion
        #region Indexer
        /// <summary>
        /// 没有文档页。
        /// </summary>
        public string this[string columnName] {
            get {
                string result = null;
                int columnNumber;
        
                if (global::Lookup.Tables.VipUserColumns == null) {
                    global::System.Collections.Generic.Dictionary<string, int> columnNames = new global::System.Collections.Generic.Dictionary<string, int>(9);
                    columnNames.Add("vip_会员编号", 0);
                    columnNames.Add("vip_姓名", 1);
                    columnNames.Add("vip_联系电话", 2);
                    columnNames.Add("vip_联系地址", 3);
                    columnNames.Add("vip_积分", 4);
                    columnNames.Add("vip_消费累计", 5);
                    columnNames.Add("vip_可用金额", 6);
                    columnNames.Add("vip_备注信息", 7);
                    columnNames.Add("vip_卡内号", 8);
                    global::Lookup.Tables.VipUserColumns = columnNames;
                }
                if(columnName != null && global::Lookup.Tables.VipUserColumns.TryGetValue(columnName, out columnNumber)) {
                    switch(columnNumber) {
                        case 0:
                            if (global::Common.AppState.GetInstance().IsEmptyOrTooLong(this.vip_会员编号))
                                result = "vip_会员编号 对象颜色标识不能为空(红色).";
                            break;
                        case 1:
                            if (global::Common.AppState.GetInstance().IsEmptyOrTooLong(this.vip_姓名))
                                result = "vip_姓名 对象颜色标识不能为空(红色).";
                            break;
                        case 2:
                            if (global::Common.AppState.GetInstance().IsTooLong(this.vip_联系电话))
                                result = "vip_联系电话 对象颜色标识不能为空(红色).";
                            break;
                        case 3:
                            if (global::Common.AppState.GetInstance().IsTooLong(this.vip_联系地址))
                                result = "vip_联系地址 对象颜色标识不能为空(红色).";
                            break;
                        case 4:
                            if (global::Common.AppState.GetInstance().IsCountOverLimit(this.vip_积分))
                                result = "vip_积分 对象颜色标识不能为空(红色).";
                            break;
                        case 5:
                            if (global::Common.AppState.GetInstance().IsAmountOverLimit(this.vip_消费累计))
                                result = "vip_消费累计 对象颜色标识不能为空(红色).";
                            break;
                        case 6:
                            if (global::Common.AppState.GetInstance().IsAmountOverLimit(this.vip_可用金额))
                                result = "vip_可用金额 对象颜色标识不能为空(红色).";
                            break;
                        case 7:
                            if (global::Common.AppState.GetInstance().IsTooLong(this.vip_备注信息))
                                result = "vip_备注信息 对象颜色标识不能为空(红色).";
                            break;
                        case 8:
                            if (global::Common.AppState.GetInstance().IsTooLong(this.vip_卡内号))
                                result = "vip_卡内号 对象颜色标识不能为空(红色).";
                            break;
                        default:
                            break;
                    }
                }
                return result;
            }
        }
        #endregion
    
        #region 工厂方法
        /// <summary>
        /// 创建一个新的 vip_UserTable 对象。
        /// </summary>
        /// <param name="id">Id 属性的初始值。</param>
        /// <param name="vip_会员编号">vip_会员编号 属性的初始值。</param>
        /// <param name="vip_姓名">vip_姓名 属性的初始值。</param>
        /// <param name="vip_禁用">vip_禁用 属性的初始值。</param>
        /// <param name="vip_密码">vip_密码 属性的初始值。</param>
        /// <param name="vip_可用金额">vip_可用金额 属性的初始值。</param>
        /// <param name="vip_消费累计">vip_消费累计 属性的初始值。</param>
        /// <param name="vip_积分">vip_积分 属性的初始值。</param>
        /// <param name="vip_加入日期">vip_加入日期 属性的初始值。</param>
        public static vip_UserTable Createvip_UserTable(long id, global::System.String vip_会员编号, global::System.String vip_姓名, global::System.Boolean vip_禁用, global::System.String vip_密码, global::System.Decimal vip_可用金额, global::System.Decimal vip_消费累计, global::System.Int32 vip_积分, global::System.DateTime vip_加入日期) {
            vip_UserTable vip_UserTable = new vip_UserTable();
            vip_UserTable.Id = id;
            vip_UserTable.vip_会员编号 = vip_会员编号;
            vip_UserTable.vip_姓名 = vip_姓名;
            vip_UserTable.vip_禁用 = vip_禁用;
            vip_UserTable.vip_密码 = vip_密码;
            vip_UserTable.vip_可用金额 = vip_可用金额;
            vip_UserTable.vip_消费累计 = vip_消费累计;
            vip_UserTable.vip_积分 = vip_积分;
            vip_UserTable.vip_加入日期 = vip_加入日期;
            return vip_UserTable;
        }
        #endregion
    
        #region 基元属性 (Primitive Properties)
    
        /// <summary>
        /// 没有元数据文档可用。
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public long Id {
            get {
                return _Id;
            }
            set {
                if (_Id != value) {
                    ReportPropertyChanging("Id");
                    _Id = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("Id");
                }
            }
        }
        private global::System.Int64 _Id;
    
        /// <summary>
        /// 没有元数据文档可用。
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string vip_会员编号 {
            get {
                return _vip_会员编号;
            }
            set {
                ReportPropertyChanging("vip_会员编号");
                _vip_会员编号 = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("vip_会员编号");
            }
        }
        private string _vip_会员编号;
    
        /// <summary>
        /// 没有元数据文档可用。
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string vip_卡内号 {
            get {
                return _vip_卡内号;
            }
            set {
                ReportPropertyChanging("vip_卡内号");
                _vip_卡内号 = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("vip_卡内号");
            }
        }
        private string _vip_卡内号;
    
        /// <summary>
        /// 没有元数据文档可用。
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string vip_姓名 {
            get {
                return _vip_姓名;
            }
            set {
                ReportPropertyChanging("vip_姓名");
                _vip_姓名 = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("vip_姓名");
            }
        }
        private string _vip_姓名;
    
        /// <summary>
        /// 没有元数据文档可用。
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool vip_禁用 {
            get {
                return _vip_禁用;
            }
            set {
                ReportPropertyChanging("vip_禁用");
                _vip_禁用 = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("vip_禁用");
            }
        }
        private bool _vip_禁用 = false;
    
        /// <summary>
        /// 没有元数据文档可用。
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string vip_性别 {
            get {
                return _vip_性别;
            }
            set {
                ReportPropertyChanging("vip_性别");
                _vip_性别 = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("vip_性别");
            }
        }
        private string _vip_性别;
    
        /// <summary>
        /// 没有元数据文档可用。
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.DateTime> vip_生日 {
            get {
                return _vip_生日;
            }
            set {
                ReportPropertyChanging("vip_生日");
                _vip_生日 = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("vip_生日");
            }
        }
        private global::System.Nullable<global::System.DateTime> _vip_生日;
    
        /// <summary>
        /// 没有元数据文档可用。
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string vip_密码 {
            get {
                return _vip_密码;
            }
            set {
                ReportPropertyChanging("vip_密码");
                _vip_密码 = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("vip_密码");
            }
        }
        private string _vip_密码;
    
        /// <summary>
        /// 没有元数据文档可用。
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string vip_联系电话 {
            get {
                return _vip_联系电话;
            }
            set {
                ReportPropertyChanging("vip_联系电话");
                _vip_联系电话 = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("vip_联系电话");
            }
        }
        private string _vip_联系电话;
    
        /// <summary>
        /// 没有元数据文档可用。
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string vip_联系地址 {
            get {
                return _vip_联系地址;
            }
            set {
                ReportPropertyChanging("vip_联系地址");
                _vip_联系地址 = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("vip_联系地址");
            }
        }
        private string _vip_联系地址;
    
        /// <summary>
        /// 没有元数据文档可用。
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string vip_备注信息 {
            get {
                return _vip_备注信息;
            }
            set {
                ReportPropertyChanging("vip_备注信息");
                _vip_备注信息 = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("vip_备注信息");
            }
        }
        private string _vip_备注信息;
    
        /// <summary>
        /// 没有元数据文档可用。
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string vip_生日历法 {
            get {
                return _vip_生日历法;
            }
            set {
                ReportPropertyChanging("vip_生日历法");
                _vip_生日历法 = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("vip_生日历法");
            }
        }
        private string _vip_生日历法;
    
        /// <summary>
        /// 没有元数据文档可用。
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public decimal vip_可用金额 {
            get {
                return _vip_可用金额;
            }
            set {
                ReportPropertyChanging("vip_可用金额");
                _vip_可用金额 = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("vip_可用金额");
            }
        }
        private decimal _vip_可用金额;
    
        /// <summary>
        /// 没有元数据文档可用。
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public decimal vip_消费累计 {
            get {
                return _vip_消费累计;
            }
            set {
                ReportPropertyChanging("vip_消费累计");
                _vip_消费累计 = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("vip_消费累计");
            }
        }
        private decimal _vip_消费累计;
    
        /// <summary>
        /// 没有元数据文档可用。
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int vip_积分 {
            get {
                return _vip_积分;
            }
            set {
                ReportPropertyChanging("vip_积分");
                _vip_积分 = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("vip_积分");
            }
        }
        private int _vip_积分;
    
        /// <summary>
        /// 没有元数据文档可用。
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.DateTime vip_加入日期 {
            get {
                return _vip_加入日期;
            }
            set {
                ReportPropertyChanging("vip_加入日期");
                _vip_加入日期 = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("vip_加入日期");
            }
        }
        private global::System.DateTime _vip_加入日期;
    
        /// <summary>
        /// 没有元数据文档可用。
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int vip_消费频率 {
            get {
                return _vip_消费频率;
            }
            set {
                ReportPropertyChanging("vip_消费频率");
                _vip_消费频率 = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("vip_消费频率");
            }
        }
        private int _vip_消费频率 = 0;
    
        /// <summary>
        /// 没有元数据文档可用。
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.DateTime> vip_最后消费时间 {
            get {
                return _vip_最后消费时间;
            }
            set {
                ReportPropertyChanging("vip_最后消费时间");
                _vip_最后消费时间 = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("vip_最后消费时间");
            }
        }
        private global::System.Nullable<global::System.DateTime> _vip_最后消费时间;
    
        #endregion
    
        #region 导航属性
    
        /// <summary>
        /// 没有元数据文档可用。
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("dataModel", "vip_planTablevip_UserTable", "vip_planTable")]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public vip_planTable vip_planTable {
            get {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<vip_planTable>("dataModel.vip_planTablevip_UserTable", "vip_planTable").Value;
            }
            set {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<vip_planTable>("dataModel.vip_planTablevip_UserTable", "vip_planTable").Value = value;
            }
        }
        /// <summary>
        /// 没有元数据文档可用。
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        public global::System.Data.Objects.DataClasses.EntityReference<vip_planTable> vip_planTableReference {
            get {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<vip_planTable>("dataModel.vip_planTablevip_UserTable", "vip_planTable");
            }
            set {
                if ((value != null)) {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<vip_planTable>("dataModel.vip_planTablevip_UserTable", "vip_planTable", value);
                }
            }
        }
    
        /// <summary>
        /// 没有元数据文档可用。
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("dataModel", "vip_UserTablesellTable", "sellTable")]
        public global::System.Data.Objects.DataClasses.EntityCollection<sellTable> sellTable {
            get {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<sellTable>("dataModel.vip_UserTablesellTable", "sellTable");
            }
            set {
                if ((value != null)) {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<sellTable>("dataModel.vip_UserTablesellTable", "sellTable", value);
                }
            }
        }
    
        /// <summary>
        /// 没有元数据文档可用。
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("dataModel", "vip_UserTablerechargeTable", "rechargeTable")]
        public global::System.Data.Objects.DataClasses.EntityCollection<rechargeTable> rechargeTable {
            get {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<rechargeTable>("dataModel.vip_UserTablerechargeTable", "rechargeTable");
            }
            set {
                if ((value != null)) {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<rechargeTable>("dataModel.vip_UserTablerechargeTable", "rechargeTable", value);
                }
            }
        }
    
        /// <summary>
        /// 没有元数据文档可用。
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("dataModel", "vip_UserTablepointsTable", "pointsTable")]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityCollection<pointsTable> pointsTable {
            get {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<pointsTable>("dataModel.vip_UserTablepointsTable", "pointsTable");
            }
            set {
                if ((value != null)) {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<pointsTable>("dataModel.vip_UserTablepointsTable", "pointsTable", value);
                }
            }
        }
    
        /// <summary>
        /// 没有元数据文档可用。
        /// </summary>
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("dataModel", "vip_UserTablevip_countProductTable", "vip_countProductTable")]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityCollection<vip_countProductTable> vip_countProductTable {
            get {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<vip_countProductTable>("dataModel.vip_UserTablevip_countProductTable", "vip_countProductTable");
            }
            set {
                if ((value != null)) {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<vip_countProductTable>("dataModel.vip_UserTablevip_countProductTable", "vip_countProductTable", value);
                }
            }
        }

        #endregion
    }
}
