namespace lanvalin
{
    #region Entities
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="dataModel", Name="rechargeTable")]
    public class rechargeTable : global::System.Data.Objects.DataClasses.EntityObject, global::System.ComponentModel.IDataErrorInfo
    {

        #region 验证

        /// <summary>
        /// 获取指示此对象是否存在错误的消息。
        /// </summary>
        public string Error
        {
            get
            {
                if (global::Common.AppState.GetInstance().IsAmountOverLimit(this.rc_充值金额.GetValueOrDefault())) return "充值金额不能小于0";
                if (global::Common.AppState.GetInstance().IsAmountOverLimit(this.rc_赠送金额.GetValueOrDefault())) return "赠送金额不能小于0";
                if (global::Common.AppState.GetInstance().IsTooLong(this.rc_备注)) return "备注长度不能超过20";
                if (global::Common.AppState.GetInstance().IsAmountOverLimit(this.rc_实存金额.GetValueOrDefault())) return "实存金额不能小于0";

                if (global::Common.AppState.GetInstance().IsCountOverLimit(this.rc_充值次数.GetValueOrDefault())) return "充值次数不能小于0";
                if (global::Common.AppState.GetInstance().IsCountOverLimit(this.rc_赠送积分.GetValueOrDefault())) return "赠送积分不能小于0";

                return null;
            }
        }
        /// <summary>
        /// 获取已指定属性的错误消息。
        /// </summary>
        /// <param name="columnName">属性名称。</param>
        /// <returns>错误消息。</returns>
        public string this[string columnName]
        {
            get
            {
                if (columnName == null) return null;

                if (global::Lookup.Tables.RechargeColumns == null)
                    global::Lookup.Tables.RechargeColumns = new global::System.Collections.Generic.Dictionary<string, int>(6) { 
                        { "rc_充值金额", 0 }, { "rc_赠送金额", 1 }, { "rc_备注", 2 }, { "rc_实存金额", 3 }, {"rc_充值次数", 4 }, {"rc_赠送积分", 5 } 
                    };
                int columnIndex;
                if (!global::Lookup.Tables.RechargeColumns.TryGetValue(columnName, out columnIndex)) return null;
                switch (columnIndex)
                {
                    case 0:
                        if (global::Common.AppState.GetInstance().IsAmountOverLimit(this.rc_充值金额.GetValueOrDefault()))
                            return "充值金额不能小于0";
                        break;
                    case 1:
                        if (global::Common.AppState.GetInstance().IsAmountOverLimit(this.rc_赠送金额.GetValueOrDefault()))
                            return "赠送金额不能小于0";
                        break;
                    case 2:
                        if (global::Common.AppState.GetInstance().IsTooLong(this.rc_备注))
                            return "备注长度不能超过20";
                        break;
                    case 3:
                        if (global::Common.AppState.GetInstance().IsAmountOverLimit(this.rc_实存金额.GetValueOrDefault()))
                            return "实存金额不能小于0";
                        break;
                    case 4:
                        if (global::Common.AppState.GetInstance().IsCountOverLimit(this.rc_充值次数.GetValueOrDefault()))
                            return "充值次数不能小于0";
                        break;
                    case 5:
                        if (global::Common.AppState.GetInstance().IsCountOverLimit(this.rc_赠送积分.GetValueOrDefault()))
                            return "赠送积分不能小于0";
                        break;
                    default:
                        return null;
                }
                return null;
            }
        }

        #endregion

        #region 工厂方法
    
        /// <summary>
        /// 创建新的 rechargeTable 对象。
        /// </summary>
        /// <param name="id">Id 属性的初始值。</param>
        /// <param name="rc_充值类型">rc_充值类型 属性的初始值。</param>
        /// <param name="rc_充值日期">rc_充值日期 属性的初始值。</param>
        public static rechargeTable CreaterechargeTable(global::System.Int64 id, global::System.String rc_充值类型, global::System.DateTime rc_充值日期)
        {
            rechargeTable rechargeTable = new rechargeTable();
            rechargeTable.Id = id;
            rechargeTable.rc_充值类型 = rc_充值类型;
            rechargeTable.rc_充值日期 = rc_充值日期;
            return rechargeTable;
        }

        #endregion
        #region 简单属性

        private global::System.Int64 _Id;
        /// <summary>
        /// 没有文档可用的元数据。
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int64 Id
        {
            get
            {
                return _Id;
            }
            set
            {
                if (_Id != value)
                {
                    ReportPropertyChanging("Id");
                    _Id = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("Id");
                }
            }
        }

        private global::System.Nullable<decimal> _rc_充值金额 = 0M;
        /// <summary>
        /// 没有文档可用的元数据。
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<decimal> rc_充值金额
        {
            get
            {
                return _rc_充值金额;
            }
            set
            {
                ReportPropertyChanging("rc_充值金额");
                _rc_充值金额 = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("rc_充值金额");
            }
        }
    
        private global::System.Nullable<decimal> _rc_赠送金额 = 0M;
        /// <summary>
        /// 没有文档可用的元数据。
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<decimal> rc_赠送金额
        {
            get
            {
                return _rc_赠送金额;
            }
            set
            {
                ReportPropertyChanging("rc_赠送金额");
                _rc_赠送金额 = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("rc_赠送金额");
            }
        }

        private global::System.String _rc_备注;
        /// <summary>
        /// 没有文档可用的元数据。
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String rc_备注
        {
            get
            {
                return _rc_备注;
            }
            set
            {
                ReportPropertyChanging("rc_备注");
                _rc_备注 = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("rc_备注");
            }
        }
    
        private global::System.String _rc_充值类型;
        /// <summary>
        /// 没有文档可用的元数据。
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String rc_充值类型
        {
            get
            {
                return _rc_充值类型;
            }
            set
            {
                ReportPropertyChanging("rc_充值类型");
                _rc_充值类型 = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("rc_充值类型");
            }
        }
    
        private global::System.DateTime _rc_充值日期;
        /// <summary>
        /// 没有文档可用的元数据。
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.DateTime rc_充值日期
        {
            get
            {
                return _rc_充值日期;
            }
            set
            {
                ReportPropertyChanging("rc_充值日期");
                _rc_充值日期 = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("rc_充值日期");
            }
        }
    
        private global::System.Nullable<decimal> _rc_实存金额;
        /// <summary>
        /// 没有文档可用的元数据。
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<decimal> rc_实存金额
        {
            get
            {
                return _rc_实存金额;
            }
            set
            {
                ReportPropertyChanging("rc_实存金额");
                _rc_实存金额 = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("rc_实存金额");
            }
        }

        private global::System.Nullable<decimal> _rc_现金支付 = 0M;
        /// <summary>
        /// 没有文档可用的元数据。
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<decimal> rc_现金支付
        {
            get
            {
                return _rc_现金支付;
            }
            set
            {
                ReportPropertyChanging("rc_现金支付");
                _rc_现金支付 = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("rc_现金支付");
            }
        }

        private global::System.Nullable<decimal> _rc_信用卡支付 = 0M;
        /// <summary>
        /// 没有文档可用的元数据。
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<decimal> rc_信用卡支付
        {
            get
            {
                return _rc_信用卡支付;
            }
            set
            {
                ReportPropertyChanging("rc_信用卡支付");
                _rc_信用卡支付 = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("rc_信用卡支付");
            }
        }

        private global::System.Nullable<int> _rc_充值次数 = 0;
        /// <summary>
        /// 没有文档可用的元数据。
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<int> rc_充值次数
        {
            get
            {
                return _rc_充值次数;
            }
            set
            {
                ReportPropertyChanging("rc_充值次数");
                _rc_充值次数 = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("rc_充值次数");
            }
        }

        private global::System.Nullable<int> _rc_赠送积分;
        /// <summary>
        /// 没有文档可用的元数据。
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<int> rc_赠送积分
        {
            get
            {
                return _rc_赠送积分;
            }
            set
            {
                ReportPropertyChanging("rc_赠送积分");
                _rc_赠送积分 = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("rc_赠送积分");
            }
        }

        private global::System.String _rc_商品名称;
        /// <summary>
        /// 没有文档可用的元数据。
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String rc_商品名称
        {
            get
            {
                return _rc_商品名称;
            }
            set
            {
                ReportPropertyChanging("rc_商品名称");
                _rc_商品名称 = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("rc_商品名称");
            }
        }

        private global::System.Nullable<decimal> _rc_储值卡支付 = 0M;
        /// <summary>
        /// 没有文档可用的元数据。
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<decimal> rc_储值卡支付
        {
            get
            {
                return _rc_储值卡支付;
            }
            set
            {
                ReportPropertyChanging("rc_储值卡支付");
                _rc_储值卡支付 = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("rc_储值卡支付");
            }
        }

        private global::System.Nullable<decimal> _rc_代金券支付 = 0M;

        /// <summary>
        /// 没有文档可用的元数据。
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<decimal> rc_代金券支付
        {
            get
            {
                return _rc_代金券支付;
            }
            set
            {
                ReportPropertyChanging("rc_代金券支付");
                _rc_代金券支付 = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("rc_代金券支付");
            }
        }

        private global::System.String _rc_商品编号;
        /// <summary>
        /// 没有文档可用的元数据。
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String rc_商品编号
        {
            get
            {
                return _rc_商品编号;
            }
            set
            {
                ReportPropertyChanging("rc_商品编号");
                _rc_商品编号 = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("rc_商品编号");
            }
        }

        #endregion
        #region 导航属性
    
        /// <summary>
        /// 没有可用于导航属性的元数据。
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("dataModel", "vip_UserTablerechargeTable", "vip_UserTable")]
        public lanvalin.vip_UserTable vip_UserTable
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<lanvalin.vip_UserTable>("dataModel.vip_UserTablerechargeTable", "vip_UserTable").Value;
            }
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<lanvalin.vip_UserTable>("dataModel.vip_UserTablerechargeTable", "vip_UserTable").Value = value;
            }
        }
        /// <summary>
        /// 没有可用于导航属性的元数据。
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        public global::System.Data.Objects.DataClasses.EntityReference<lanvalin.vip_UserTable> vip_UserTableReference
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<lanvalin.vip_UserTable>("dataModel.vip_UserTablerechargeTable", "vip_UserTable");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<lanvalin.vip_UserTable>("dataModel.vip_UserTablerechargeTable", "vip_UserTable", value);
                }
            }
        }
    
        /// <summary>
        /// 没有可用于导航属性的元数据。
        /// </summary>
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("dataModel", "operatorTablerechargeTable", "operatorTable")]
        public lanvalin.operatorTable operatorTable
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<lanvalin.operatorTable>("dataModel.operatorTablerechargeTable", "operatorTable").Value;
            }
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<lanvalin.operatorTable>("dataModel.operatorTablerechargeTable", "operatorTable").Value = value;
            }
        }
        /// <summary>
        /// 没有可用于导航属性的元数据。
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        public global::System.Data.Objects.DataClasses.EntityReference<lanvalin.operatorTable> operatorTableReference
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<lanvalin.operatorTable>("dataModel.operatorTablerechargeTable", "operatorTable");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<lanvalin.operatorTable>("dataModel.operatorTablerechargeTable", "operatorTable", value);
                }
            }
        }

        #endregion

    }
    
    #endregion
    
}
