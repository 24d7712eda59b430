namespace lanvalin
{
    using System;
    using System.Data.Objects;
    using System.Data.Objects.DataClasses;
    using System.Data.EntityClient;
    using System.ComponentModel;
    using System.Xml.Serialization;
    using System.Runtime.Serialization;
    using Common;

    
    [Serializable()]
    [DataContract(IsReference=true)]
    [EdmEntityTypeAttribute(NamespaceName="dataModel", Name="pd_cpdsTable")]
    public class pd_cpdsTable : EntityObject, IDataErrorInfo
    {
        #region 工厂方法
        /// <summary>
        /// 创建新的 pd_cpdsTable 对象。
        /// </summary>
        /// <param name="id">Id 属性的初始值。</param>
        /// <param name="pd_商品名称">pd_商品名称 属性的初始值。</param>
        /// <param name="pd_单价">pd_单价 属性的初始值。</param>
        /// <param name="pd_可用次数">pd_可用次数 属性的初始值。</param>
        /// <param name="pd_编号">pd_编号 属性的初始值。</param>
        public static pd_cpdsTable Createpd_cpdsTable(global::System.Int64 id, global::System.String pd_商品名称, global::System.Decimal pd_单价, global::System.Int32 pd_可用次数, global::System.String pd_编号)
        {
            pd_cpdsTable pd_cpdsTable = new pd_cpdsTable();
            pd_cpdsTable.Id = id;
            pd_cpdsTable.pd_商品名称 = pd_商品名称;
            pd_cpdsTable.pd_单价 = pd_单价;
            pd_cpdsTable.pd_可用次数 = pd_可用次数;
            pd_cpdsTable.pd_编号 = pd_编号;
            return pd_cpdsTable;
        }
        #endregion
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
                    this.ReportPropertyChanging("Id");
                    this._Id = StructuralObject.SetValidValue(value);
                    this.ReportPropertyChanged("Id");
                }
            }
        }
        private global::System.Int64 _Id;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String pd_商品名称
        {
            get
            {
                return _pd_商品名称;
            }
            set
            {
                this.ReportPropertyChanging("pd_商品名称");
                this._pd_商品名称 = StructuralObject.SetValidValue(value, false);
                this.ReportPropertyChanged("pd_商品名称");
            }
        }
        private global::System.String _pd_商品名称;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Decimal pd_单价
        {
            get
            {
                return _pd_单价;
            }
            set
            {
                this.ReportPropertyChanging("pd_单价");
                this._pd_单价 = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("pd_单价");
            }
        }
        private global::System.Decimal _pd_单价;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 pd_可用次数
        {
            get
            {
                return _pd_可用次数;
            }
            set
            {
                this.ReportPropertyChanging("pd_可用次数");
                this._pd_可用次数 = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("pd_可用次数");
            }
        }
        private global::System.Int32 _pd_可用次数;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String pd_编号
        {
            get
            {
                return _pd_编号;
            }
            set
            {
                this.ReportPropertyChanging("pd_编号");
                this._pd_编号 = StructuralObject.SetValidValue(value, false);
                this.ReportPropertyChanged("pd_编号");
            }
        }
        private global::System.String _pd_编号;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 pd_积分
        {
            get
            {
                return _pd_积分;
            }
            set
            {
                this.ReportPropertyChanging("pd_积分");
                this._pd_积分 = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("pd_积分");
            }
        }
        private global::System.Int32 _pd_积分 = 0;
        public string Error
        {
            get
            {
                if(AppState.GetInstance().IsEmptyOrTooLong(this. pd_编号))
                {
                    return "输入的数据不完整！";
                }
                if(AppState.GetInstance().IsEmptyOrTooLong(this. pd_商品名称))
                {
                    return "输入的数据不完整！";
                }
                if(AppState.GetInstance().IsAmountOverLimit(this.pd_单价))
                {
                    return "输入的数据不完整！";
                }
                if(AppState.GetInstance().IsCountOverLimit(this.pd_可用次数))
                {
                    return "输入的数据不完整！";
                }
                if(AppState.GetInstance().IsCountOverLimit(this.pd_积分))
                {
                    return "输入的数据不完整！";
                }
                return null;
             }
        }
        public string this[string columnName]
        {
            get
            {
                switch (columnName)
                {
                    case "pd_商品名称":
                        {
                            if (AppState.GetInstance().IsEmptyOrTooLong(this.pd_商品名称))
                            {
                                return "商品名称不能为空！";
                            }
                            break;
                        }
                    case "pd_单价":
                        {
                            if (AppState.GetInstance().IsAmountOverLimit(this.pd_单价))
                            {
                                return "单价不能为空！";
                            }
                            break;
                        }
                    case "pd_可用次数":
                        {
                            if (AppState.GetInstance().IsCountOverLimit(this.pd_可用次数))
                            {
                                return "可用次数不能为空！";
                            }
                            break;
                        }
                    case "pd_编号":
                        {
                            if (AppState.GetInstance().IsEmptyOrTooLong(this.pd_编号))
                            {
                                return "编号不能为空！";
                            }
                            break;
                        }
                    case "pd_积分":
                        {
                            if (AppState.GetInstance().IsCountOverLimit(this.pd_积分))
                            {
                                return "可用积分不能为空！";
                            }
                            break;
                        }
                    default: return null;
                }
                return null;
            }
        }

        #endregion
    
    }
    
    [EdmEntityTypeAttribute(NamespaceName="dataModel", Name="pd_pdsTable")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class pd_pdsTable : EntityObject, IDataErrorInfo
    {
        #region 工厂方法
        /// <summary>
        /// 创建新的 pd_pdsTable 对象。
        /// </summary>
        /// <param name="id">Id 属性的初始值。</param>
        /// <param name="pd_商品名称">pd_商品名称 属性的初始值。</param>
        /// <param name="pd_单价">pd_单价 属性的初始值。</param>
        /// <param name="pd_编号">pd_编号 属性的初始值。</param>
        public static pd_pdsTable Createpd_pdsTable(global::System.Int64 id, global::System.String pd_商品名称, global::System.Decimal pd_单价, global::System.String pd_编号)
        {
            pd_pdsTable pd_pdsTable = new pd_pdsTable();
            pd_pdsTable.Id = id;
            pd_pdsTable.pd_商品名称 = pd_商品名称;
            pd_pdsTable.pd_单价 = pd_单价;
            pd_pdsTable.pd_编号 = pd_编号;
            return pd_pdsTable;
        }
        #endregion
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
                    this.ReportPropertyChanging("Id");
                    this._Id = StructuralObject.SetValidValue(value);
                    this.ReportPropertyChanged("Id");
                }
            }
        }
        private global::System.Int64 _Id;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String pd_商品名称
        {
            get
            {
                return _pd_商品名称;
            }
            set
            {
                this.ReportPropertyChanging("pd_商品名称");
                this._pd_商品名称 = StructuralObject.SetValidValue(value, false);
                this.ReportPropertyChanged("pd_商品名称");
            }
        }
        private global::System.String _pd_商品名称;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Decimal pd_单价
        {
            get
            {
                return _pd_单价;
            }
            set
            {
                this.ReportPropertyChanging("pd_单价");
                this._pd_单价 = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("pd_单价");
            }
        }
        private global::System.Decimal _pd_单价;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String pd_编号
        {
            get
            {
                return _pd_编号;
            }
            set
            {
                this.ReportPropertyChanging("pd_编号");
                this._pd_编号 = StructuralObject.SetValidValue(value, false);
                this.ReportPropertyChanged("pd_编号");
            }
        }
        private global::System.String _pd_编号;
    
        #endregion

        public string Error
        {
            get
            {
                if(AppState.GetInstance().IsEmptyOrTooLong(this. pd_编号))
                {
                    return "输入的数据不完整！";
                }
                if(AppState.GetInstance().IsEmptyOrTooLong(this. pd_商品名称))
                {
                    return "输入的数据不完整！";
                }
                if(AppState.GetInstance().IsAmountOverLimit(this.pd_单价))
                {
                    return "输入的数据不完整！";
                }
                return null;
             }
        }
        public string this[string columnName]
        {
            get
            {
                switch (columnName)
                {
                    case "pd_商品名称":
                        {
                            if (AppState.GetInstance().IsEmptyOrTooLong(this.pd_商品名称))
                            {
                                return "商品名称不能为空！";
                            }
                            break;
                        }
                    case "pd_单价":
                        {
                            if (AppState.GetInstance().IsAmountOverLimit(this.pd_单价))
                            {
                                return "单价不能为空！";
                            }
                            break;
                        }
                    case "pd_编号":
                        {
                            if (AppState.GetInstance().IsEmptyOrTooLong(this.pd_编号))
                            {
                                return "编号不能为空！";
                            }
                            break;
                        }
                    default: return null;
                }
                return null;
            }
        }

    }
}
