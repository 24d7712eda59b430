using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using System.ComponentModel;
using System.Data.Objects.DataClasses;
using System.Data.Objects;

namespace lanvalin
{
    #region 实体
    
    [EdmEntityTypeAttribute(NamespaceName="dataModel", Name="sellDetails")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class sellDetails : EntityObject
    {
        /// <summary>
        /// 创建新的 sellDetails 对象。
        /// </summary>
        /// <param name="id">Id 的初始值。</param>
        /// <param name="dt_商品名称">dt_商品名称 的初始值。</param>
        /// <param name="dt_商品编号">dt_商品编号 的初始值。</param>
        public static sellDetails CreatesellDetails(global::System.Int64 id, global::System.String dt_商品名称, global::System.String dt_商品编号)
        {
            sellDetails sellDetails = new sellDetails();
            sellDetails.Id = id;
            sellDetails.dt_商品名称 = dt_商品名称;
            sellDetails.dt_商品编号 = dt_商品编号;
            return sellDetails;
        }
        #region 基元属性
        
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
                if (_Id != value)
                {
                    OnIdChanging(value);
                    ReportPropertyChanging("Id");
                    _Id = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("Id");
                    OnIdChanged();
                }
            }
        }
        private global::System.Int64 _Id;
        partial void OnIdChanging(global::System.Int64 value);
        partial void OnIdChanged();
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String dt_商品名称
        {
            get
            {
                return _dt_商品名称;
            }
            set
            {
                Ddt_商品名称Changing(value);
                ReportPropertyChanging("dt_商品名称");
                _dt_商品名称 = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("dt_商品名称");
                Ddt_商品名称Changed();
            }
        }
        private global::System.String _dt_商品名称;
        partial void Ddt_商品名称Changing(global::System.String value);
        partial void Ddt_商品名称Changed();
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Decimal> dt_单价
        {
            get
            {
                return _dt_单价;
            }
            set
            {
                Ddt_单价Changing(value);
                ReportPropertyChanging("dt_单价");
                _dt_单价 = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("dt_单价");
                Ddt_单价Changed();
            }
        }
        private Nullable<global::System.Decimal> _dt_单价;
        partial void Ddt_单价Changing(Nullable<global::System.Decimal> value);
        partial void Ddt_单价Changed();
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> dt_数量
        {
            get
            {
                return _dt_数量;
            }
            set
            {
                Ddt_数量Changing(value);
                ReportPropertyChanging("dt_数量");
                _dt_数量 = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("dt_数量");
                Ddt_数量Changed();
            }
        }
        private Nullable<global::System.Int32> _dt_数量 = ((Nullable<global::System.Int32>)(0));
        partial void Ddt_数量Changing(Nullable<global::System.Int32> value);
        partial void Ddt_数量Changed();
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Decimal> dt_小计
        {
            get
            {
                return _dt_小计;
            }
            set
            {
                Ddt_小计Changing(value);
                ReportPropertyChanging("dt_小计");
                _dt_小计 = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("dt_小计");
                Ddt_小计Changed();
            }
        }
        private Nullable<global::System.Decimal> _dt_小计 = ((Nullable<global::System.Decimal>)(new decimal(0)));
        partial void Ddt_小计Changing(Nullable<global::System.Decimal> value);
        partial void Ddt_小计Changed();
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> dt_使用次数
        {
            get
            {
                return _dt_使用次数;
            }
            set
            {
                Ddt_使用次数Changing(value);
                ReportPropertyChanging("dt_使用次数");
                _dt_使用次数 = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("dt_使用次数");
                Ddt_使用次数Changed();
            }
        }
        private Nullable<global::System.Int32> _dt_使用次数;
        partial void Ddt_使用次数Changing(Nullable<global::System.Int32> value);
        partial void Ddt_使用次数Changed();
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Int32> dt_剩余次数
        {
            get
            {
                return _dt_剩余次数;
            }
            set
            {
                Ddt_剩余次数Changing(value);
                ReportPropertyChanging("dt_剩余次数");
                _dt_剩余次数 = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("dt_剩余次数");
                Ddt_剩余次数Changed();
            }
        }
        private Nullable<global::System.Int32> _dt_剩余次数;
        partial void Ddt_剩余次数Changing(Nullable<global::System.Int32> value);
        partial void Ddt_剩余次数Changed();
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String dt_商品编号
        {
            get
            {
                return _dt_商品编号;
            }
            set
            {
                Ddt_商品编号Changing(value);
                ReportPropertyChanging("dt_商品编号");
                _dt_商品编号 = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("dt_商品编号");
                Ddt_商品编号Changed();
            }
        }
        private global::System.String _dt_商品编号;
        partial void Ddt_商品编号Changing(global::System.String value);
        partial void Ddt_商品编号Changed();

        #endregion

        #region 导航属性
    
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("dataModel", "sellTablesellDetails", "sellTable")]
        public sellTable sellTable
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<sellTable>("dataModel.sellTablesellDetails", "sellTable").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<sellTable>("dataModel.sellTablesellDetails", "sellTable").Value = value;
            }
        }

        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<sellTable> sellTableReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<sellTable>("dataModel.sellTablesellDetails", "sellTable");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<sellTable>("dataModel.sellTablesellDetails", "sellTable", value);
                }
            }
        }

        #endregion

    }
    
    [EdmEntityTypeAttribute(NamespaceName="dataModel", Name="sellTable")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class sellTable : EntityObject, IDataErrorInfo
    {
        #region IDataErrorInfo 成员

	    public string Error
	    {
		    get 
		    {
			    string result = null;
			    
				 if (Common.AppState.GetInstance().IsAmountOverLimit(sl_消费金额)
					 || Common.AppState.GetInstance().IsCountOverLimit(sl_本次积分.GetValueOrDefault())
					 || Common.AppState.GetInstance().IsAmountOverLimit(sl_打折折扣)
					 || Common.AppState.GetInstance().IsTooLong(sl_消费备注))
					result = Lookup.StringResolver.GetString(1250637005);
			    return result;
		    }
	    }

	    public string this[string columnName]
	    {
		    get 
		    {
			    string result = null;
			    switch (columnName)
			    {
				    case "sl_消费金额":
					    if (Common.AppState.GetInstance().IsAmountOverLimit(sl_消费金额))
						    result = "消费金额不能为零";
					    break;
				    case "sl_本次积分":
					    if (Common.AppState.GetInstance().IsCountOverLimit(sl_本次积分.GetValueOrDefault()))
						    result = "营业款项校验";
					    break;
				    case "sl_打折折扣":
					    if (Common.AppState.GetInstance().IsAmountOverLimit(sl_打折折扣))
						    result = "设置折扣";
					    break;
				    case "sl_消费备注":
					    if (Common.AppState.GetInstance().IsTooLong(sl_消费备注))
						    result = "刷卡交易已弃用";
					    break;
			    }
			    return result;
		    }
	    }

	    #endregion

        /// <summary>
        /// 创建新的 sellTable 对象。
        /// </summary>
        /// <param name="id">Id 的初始值。</param>
        /// <param name="sl_消费时间">sl_消费时间 的初始值。</param>
        /// <param name="sl_消费金额">sl_消费金额 的初始值。</param>
        /// <param name="sl_消费类型">sl_消费类型 的初始值。</param>
        /// <param name="sl_积分标识">sl_积分标识 的初始值。</param>
        public static sellTable CreatesellTable(global::System.Int64 id, global::System.DateTime sl_消费时间, global::System.Decimal sl_消费金额, global::System.String sl_消费类型, global::System.String sl_积分标识)
        {
            sellTable sellTable = new sellTable();
            sellTable.Id = id;
            sellTable.sl_消费时间 = sl_消费时间;
            sellTable.sl_消费金额 = sl_消费金额;
            sellTable.sl_消费类型 = sl_消费类型;
            sellTable.sl_积分标识 = sl_积分标识;
            return sellTable;
        }
        #region 基元属性
      
        [EdmScalarPropertyAttribute(EntityKeyProperty = true, IsNullable = false)]
         [DataMemberAttribute()]
        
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
                    OnIdChanging(value);
                    ReportPropertyChanging("Id");
                    _Id = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("Id");
                    OnIdChanged();
                }
            }
        }
        private global::System.Int64 _Id;
        partial void OnIdChanging(global::System.Int64 value);
        partial void OnIdChanged();
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.DateTime sl_消费时间
        {
            get
            {
                return _sl_消费时间;
            }
            set
            {
                Sl_消费时间Changing(value);
                ReportPropertyChanging("sl_消费时间");
                _sl_消费时间 = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("sl_消费时间");
                Sl_消费时间Changed();
            }
        }
        private global::System.DateTime _sl_消费时间;
        partial void Sl_消费时间Changing(global::System.DateTime value);
        partial void Sl_消费时间Changed();
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Decimal sl_消费金额
        {
            get
            {
                return _sl_消费金额;
            }
            set
            {
                Sl_消费金额Changing(value);
                ReportPropertyChanging("sl_消费金额");
                _sl_消费金额 = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("sl_消费金额");
                Sl_消费金额Changed();
            }
        }
        private global::System.Decimal _sl_消费金额;
        partial void Sl_消费金额Changing(global::System.Decimal value);
        partial void Sl_消费金额Changed();
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Decimal> sl_现金支付
        {
            get
            {
                return _sl_现金支付;
            }
            set
            {
                Sl_现金支付Changing(value);
                ReportPropertyChanging("sl_现金支付");
                _sl_现金支付 = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("sl_现金支付");
                Sl_现金支付Changed();
            }
        }
        private Nullable<global::System.Decimal> _sl_现金支付 = ((Nullable<global::System.Decimal>)(new decimal(0, 0, 0, false, 2)));
        partial void Sl_现金支付Changing(Nullable<global::System.Decimal> value);
        partial void Sl_现金支付Changed();
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> sl_储值卡支付
        {
            get
            {
                return _sl_储值卡支付;
            }
            set
            {
                Sl_储值卡支付Changing(value);
                ReportPropertyChanging("sl_储值卡支付");
                _sl_储值卡支付 = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("sl_储值卡支付");
                Sl_储值卡支付Changed();
            }
        }
        private Nullable<global::System.Decimal> _sl_储值卡支付 = ((Nullable<global::System.Decimal>)(new decimal(0, 0, 0, false, 2)));
        partial void Sl_储值卡支付Changing(Nullable<global::System.Decimal> value);
        partial void Sl_储值卡支付Changed();
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> sl_信用卡支付
        {
            get
            {
                return _sl_信用卡支付;
            }
            set
            {
                Sl_信用卡支付Changing(value);
                ReportPropertyChanging("sl_信用卡支付");
                _sl_信用卡支付 = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("sl_信用卡支付");
                Sl_信用卡支付Changed();
            }
        }
        private Nullable<global::System.Decimal> _sl_信用卡支付 = ((Nullable<global::System.Decimal>)(new decimal(0, 0, 0, false, 2)));
        partial void Sl_信用卡支付Changing(Nullable<global::System.Decimal> value);
        partial void Sl_信用卡支付Changed();
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> sl_代金券支付
        {
            get
            {
                return _sl_代金券支付;
            }
            set
            {
                Sl_代金券支付Changing(value);
                ReportPropertyChanging("sl_代金券支付");
                _sl_代金券支付 = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("sl_代金券支付");
                Sl_代金券支付Changed();
            }
        }
        private Nullable<global::System.Decimal> _sl_代金券支付 = ((Nullable<global::System.Decimal>)(new decimal(0, 0, 0, false, 2)));
        partial void Sl_代金券支付Changing(Nullable<global::System.Decimal> value);
        partial void Sl_代金券支付Changed();
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> sl_本次积分
        {
            get { return _sl_本次积分; }
            set
            {
                Sl_本次积分Changing(value);
                ReportPropertyChanging("sl_本次积分");
                _sl_本次积分 = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("sl_本次积分");
                Sl_本次积分Changed();
            }
        }
        private Nullable<global::System.Int32> _sl_本次积分 = ((Nullable<global::System.Int32>)(0));
        partial void Sl_本次积分Changing(Nullable<global::System.Int32> value);
        partial void Sl_本次积分Changed();
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String sl_消费备注
        {
            get
            {
                return _sl_消费备注;
            }
            set
            {
                Sl_消费备注Changing(value);
                ReportPropertyChanging("sl_消费备注");
                _sl_消费备注 = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("sl_消费备注");
                Sl_消费备注Changed();
            }
        }
        private global::System.String _sl_消费备注;
        partial void Sl_消费备注Changing(global::System.String value);
        partial void Sl_消费备注Changed();
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String sl_消费类型
        {
            get
            {
                return _sl_消费类型;
            }
            set
            {
                Sl_消费类型Changing(value);
                ReportPropertyChanging("sl_消费类型");
                _sl_消费类型 = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("sl_消费类型");
                Sl_消费类型Changed();
            }
        }
        private global::System.String _sl_消费类型;
        partial void Sl_消费类型Changing(global::System.String value);
        partial void Sl_消费类型Changed();
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String sl_积分标识
        {
            get
            {
                return _sl_积分标识;
            }
            set
            {
                Sl_积分标识Changing(value);
                ReportPropertyChanging("sl_积分标识");
                _sl_积分标识 = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("sl_积分标识");
                Sl_积分标识Changed();
            }
        }
        private global::System.String _sl_积分标识;
        partial void Sl_积分标识Changing(global::System.String value);
        partial void Sl_积分标识Changed();
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Decimal sl_打折折扣
        {
            get
            {
                return _sl_打折折扣;
            }
            set
            {
                Sl_打折折扣Changing(value);
                ReportPropertyChanging("sl_打折折扣");
                _sl_打折折扣 = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("sl_打折折扣");
                Sl_打折折扣Changed();
            }
        }
        private global::System.Decimal _sl_打折折扣 = ((global::System.Decimal)(1));
        partial void Sl_打折折扣Changing(global::System.Decimal value);
        partial void Sl_打折折扣Changed();
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 sl_计次消费小计
        {
            get
            {
                return _sl_计次消费小计;
            }
            set
            {
                Sl_计次消费小计Changing(value);
                ReportPropertyChanging("sl_计次消费小计");
                _sl_计次消费小计 = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("sl_计次消费小计");
                Sl_计次消费小计Changed();
            }
        }
        private global::System.Int32 _sl_计次消费小计 = 0;
        partial void Sl_计次消费小计Changing(global::System.Int32 value);
        partial void Sl_计次消费小计Changed();
        #endregion

        #region 导航属性
    
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("dataModel", "vip_UserTablesellTable", "vip_UserTable")]
        public vip_UserTable vip_UserTable
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<vip_UserTable>("dataModel.vip_UserTablesellTable", "vip_UserTable").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<vip_UserTable>("dataModel.vip_UserTablesellTable", "vip_UserTable").Value = value;
            }
        }

        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<vip_UserTable> vip_UserTableReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<vip_UserTable>("dataModel.vip_UserTablesellTable", "vip_UserTable");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<vip_UserTable>("dataModel.vip_UserTablesellTable", "vip_UserTable", value);
                }
            }
        }
    
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("dataModel", "operatorTablesellTable", "operatorTable")]
        public operatorTable operatorTable
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<operatorTable>("dataModel.operatorTablesellTable", "operatorTable").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<operatorTable>("dataModel.operatorTablesellTable", "operatorTable").Value = value;
            }
        }

        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<operatorTable> operatorTableReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<operatorTable>("dataModel.operatorTablesellTable", "operatorTable");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<operatorTable>("dataModel.operatorTablesellTable", "operatorTable", value);
                }
            }
        }
    
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("dataModel", "sellTablesellDetails", "sellDetails")]
        public EntityCollection<sellDetails> sellDetails
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<sellDetails>("dataModel.sellTablesellDetails", "sellDetails");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<sellDetails>("dataModel.sellTablesellDetails", "sellDetails", value);
                }
            }
        }

        #endregion

    }

    #endregion

}
