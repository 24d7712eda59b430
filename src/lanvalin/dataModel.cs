/*
 * Defines three Entity Framework entity classes in the dataModel conceptual model: a key/value
 * settings row, a count-based product row linked to one vip_UserTable, and a plan row that owns a
 * collection of vip_UserTable. Each class has a static factory that assigns its non-nullable
 * properties. Every property setter places the field store between ReportPropertyChanging and
 * ReportPropertyChanged, so an attached ObjectContext sees both the old and the new value.
 * Navigation properties go through the entity's RelationshipManager, and vip_planTable also serves
 * validation messages to data-bound UI through IDataErrorInfo, with the actual checks done by the
 * shared AppState instance.
 */
using System;
using System.ComponentModel;
using System.Data.EntityClient;
using System.Data.Objects;
using System.Data.Objects.DataClasses;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using lanvalin.reports;
using lanvalin.ui;
using Common;
using lanvalin.ui.login;
using lanvalin.ui.setting;
using lanvalin.ui.vip_Sell;
using lanvalin.ui.vip_Mg;
using lanvalin.ui.vip_recharge;
namespace lanvalin
{
    #region 实体
    /// <summary>
    /// The EdmEntityType attribute ties this class to the settings entity in the dataModel
    /// namespace, and DataContract with IsReference=true keeps object identity when the entity is
    /// serialized.
    /// </summary>
    [EdmEntityType(NamespaceName="dataModel", Name="settings")]
    [Serializable()]
    [DataContract(IsReference=true)]
    public class settings : EntityObject
    {
        #region 工厂方法
    
        /// <summary>
        /// Create a new settings object.
        /// </summary>
        /// <param name="id">Initial value of the Id property.</param>
        /// <param name="key">Initial value of the key property.</param>
        /// <param name="value">Initial value of the value property.</param>
        public static settings Createsettings(global::System.Int64 id, global::System.String key, global::System.String value)
        {
            // The object is built through the public setters rather than the fields, so each
            // assignment already goes through SetValidValue and the change notifications.
            settings settings = new settings();
            settings.Id = id;
            settings.key = key;
            settings.value = value;
            return settings;
        }

        #endregion
        #region 简单属性
    
        /// <summary>
        /// Id is the entity key, and EntityKeyProperty=true tells Entity Framework to use it for
        /// identity and for matching rows on save.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=true, IsNullable=false)]
        [DataMember()]
        public global::System.Int64 Id
        {
            get
            {
                return _Id;
            }
            set
            {
                // The equality guard makes it a no-op to assign the current key again, so no
                // change notifications are raised for an unchanged key.
                if (_Id != value)
                {
                    // The member name passed here and to ReportPropertyChanged comes from a lookup
                    // call, not a literal; it must resolve to the property's model name for change
                    // tracking to record the change.
                    ReportPropertyChanging(Lookup.StringResolver.GetString(1250637002));
                    _Id = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged(ui.setting.StringDecoder.DecodeString(1250637007));
                }
            }
        }
        /// <summary>
        /// Backing field for Id; the property setter is the only code shown that writes it, so a
        /// write straight to the field would skip change tracking.
        /// </summary>
        private global::System.Int64 _Id;
    
        /// <summary>
        /// Unlike Id, this setter has no equality guard, so assigning the same string still raises
        /// both notifications.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public global::System.String key
        {
            get
            {
                return _key;
            }
            set
            {
                ReportPropertyChanging(ui.setting.StringDecoder.DecodeString(1250637030));
                // SetValidValue with false as the nullable flag rejects null, because the column
                // is declared IsNullable=false; an empty string is still accepted.
                _key = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged(ui.vip_Sell.SellStrings.GetString(1250637048));
            }
        }
        private global::System.String _key;
    
        /// <summary>
        /// Stores the setting's text; null is rejected in the same way as for key.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public global::System.String value
        {
            get
            {
                return _value;
            }
            set
            {
                ReportPropertyChanging(ui.login.StringDecoder.DecodeString(1250637032));
                _value = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged(ui.setting.StringDecoder.DecodeString(1250637031));
            }
        }
        private global::System.String _value;

        #endregion

    }
    
    /// <summary>
    /// Entity for a product sold by use count, which can have either an expiry date or a permanent
    /// flag, and points to one vip_UserTable.
    /// </summary>
    [EdmEntityType(NamespaceName="dataModel", Name="vip_countProductTable")]
    [Serializable()]
    [DataContract(IsReference=true)]
    public class vip_countProductTable : EntityObject
    {
        #region 工厂方法
    
        /// <summary>
        /// Create a new vip_countProductTable object.
        /// </summary>
        /// <param name="id">Initial value of the Id property.</param>
        /// <param name="p_商品名称">Initial value of the p_商品名称 property.</param>
        /// <param name="p_可用次数">Initial value of the p_可用次数 property.</param>
        /// <param name="p_永久有效">Initial value of the p_永久有效 property.</param>
        /// <param name="p_商品编号">Initial value of the p_商品编号 property.</param>
        public static vip_countProductTable Createvip_countProductTable(global::System.Int64 id, global::System.String p_商品名称, global::System.Int32 p_可用次数, global::System.Boolean p_永久有效, global::System.String p_商品编号)
        {
            // p_有效期至 is not set here because it is nullable; a new object leaves it null until a
            // caller assigns it.
            vip_countProductTable vip_countProductTable = new vip_countProductTable();
            vip_countProductTable.Id = id;
            vip_countProductTable.p_商品名称 = p_商品名称;
            vip_countProductTable.p_可用次数 = p_可用次数;
            vip_countProductTable.p_永久有效 = p_永久有效;
            vip_countProductTable.p_商品编号 = p_商品编号;
            return vip_countProductTable;
        }

        #endregion
        #region 简单属性
    
        [EdmScalarProperty(EntityKeyProperty=true, IsNullable=false)]
        [DataMember()]
        public global::System.Int64 Id
        {
            get
            {
                return _Id;
            }
            set
            {
                // The same guard as in settings: reassigning an equal key raises no notifications.
                if (_Id != value)
                {
                    ReportPropertyChanging(Lookup.StringResolver.GetString(1250637002));
                    _Id = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged(ui.setting.StringDecoder.DecodeString(1250637007));
                }
            }
        }
        private global::System.Int64 _Id;
    
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public global::System.String p_商品名称
        {
            get
            {
                return _p_商品名称;
            }
            set
            {
                ReportPropertyChanging(ui.setting.StringDecoder.DecodeString(1250637032));
                // A null product name is refused here, at assignment time, rather than later when
                // changes are saved.
                _p_商品名称 = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged(ui.vip_Sell.SellStrings.GetString(1250637049));
            }
        }
        private global::System.String _p_商品名称;
    
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public global::System.Int32 p_可用次数
        {
            get
            {
                return _p_可用次数;
            }
            set
            {
                ReportPropertyChanging(ui.login.StringDecoder.DecodeString(1250637033));
                // For a value type such as this Int32, SetValidValue returns the value as given;
                // the setter checks neither negative counts nor zero.
                _p_可用次数 = StructuralObject.SetValidValue(value);
                ReportPropertyChanged(ui.vip_recharge.StringDecoder.Decode(1250637031));
            }
        }
        private global::System.Int32 _p_可用次数;
    
        /// <summary>
        /// The nullable DateTime is the only IsNullable=true scalar property in this class, so null
        /// is a legal value here.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public Nullable<global::System.DateTime> p_有效期至
        {
            get
            {
                return _p_有效期至;
            }
            set
            {
                ReportPropertyChanging(reports.StringDecoder.DecryptString(1250637029));
                // The Nullable overload of SetValidValue passes null through, which clears a
                // previously stored date.
                _p_有效期至 = StructuralObject.SetValidValue(value);
                ReportPropertyChanged(Common.StringDecryptor.DecodeString(1250637028));
            }
        }
        private Nullable<global::System.DateTime> _p_有效期至;
    
        /// <summary>
        /// The code does not tie this flag to p_有效期至; both can be set at once, and any rule between
        /// them is left to callers.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public global::System.Boolean p_永久有效
        {
            get
            {
                return _p_永久有效;
            }
            set
            {
                ReportPropertyChanging(ui.vip_Sell.StringDecryptor.DecodeString(1250636945));
                _p_永久有效 = StructuralObject.SetValidValue(value);
                ReportPropertyChanged(Lookup.StringResolver.GetString(1250637053));
            }
        }
        private global::System.Boolean _p_永久有效;
    
        /// <summary>
        /// The product code must also be non-null, because SetValidValue is called with false as
        /// the nullable flag.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public global::System.String p_商品编号
        {
            get
            {
                return _p_商品编号;
            }
            set
            {
                ReportPropertyChanging(ui.vip_recharge.StringDecoder.Decode(1250637032));
                _p_商品编号 = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged(ui.vip_Sell.StringDecryptor.DecodeString(1250636946));
            }
        }
        private global::System.String _p_商品编号;
    
        #endregion
    
        #region 导航属性
    
        /// <summary>
        /// XmlIgnore and SoapIgnore leave this reference out of XML and SOAP serialization, while
        /// DataMember still includes it for DataContract serialization.
        /// </summary>
        [XmlIgnore]
        [SoapIgnore]
        [DataMember()]
        [EdmRelationshipNavigationProperty("dataModel", "vip_UserTablevip_countProductTable", "vip_UserTable")]
        public vip_UserTable vip_UserTable
        {
            get
            {
                // GetRelatedReference takes a relationship name and a target role name; Value is
                // the related vip_UserTable, or null when none is set or loaded.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<vip_UserTable>(ui.vip_Mg.StringDecoder.Decode(1250637054), Common.StringDecryptor.DecodeString(1250637026)).Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<vip_UserTable>(ui.vip_Sell.StringDecryptor.DecodeString(1250636947), ui.login.StringDecoder.DecodeString(1250637031)).Value = value;
            }
        }
        
        /// <summary>
        /// The reference object gives callers access to loading and the EntityKey of the related
        /// user; BrowsableAttribute(false) hides it from property grids.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<vip_UserTable> vip_UserTableReference
        {
            get
            {
                // Returns the same reference object that the vip_UserTable property reads its
                // Value from.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<vip_UserTable>(ui.vip_Sell.SellStrings.GetString(1250637050), Lookup.StringResolver.GetString(1250637044));
            }
            set
            {
                // A null assignment is ignored, so setting this property to null does not detach
                // or clear the existing reference.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<vip_UserTable>(ui.vip_recharge.StringDecoder.Decode(1250637033), reports.StringDecoder.DecryptString(1250637053), value);
                }
            }
        }

        #endregion
    }
    
    /// <summary>
    /// Plan entity that holds a name and a decimal base amount and owns many vip_UserTable rows; it
    /// reports validation state to data-bound controls.
    /// </summary>
    [EdmEntityType(NamespaceName="dataModel", Name="vip_planTable")]
    [Serializable()]
    [DataContract(IsReference=true)]
    public class vip_planTable : EntityObject 
        ,IDataErrorInfo
    {
    
        #region IDataErrorInfo 成员

        /// <summary>
        /// Error summarizes the object as a whole and returns one message if either field fails its
        /// check, or null when both pass.
        /// </summary>
        public string Error
        {
            get
            {
                // Both checks are delegated to AppState.GetInstance(), so the outcome depends on
                // whatever limits that shared instance enforces at call time.
                if (AppState.GetInstance().IsEmptyOrTooLong(p_等级名称) || AppState.GetInstance().IsAmountOverLimit(p_消费基数))
                    return reports.StringDecoder.DecryptString(1250637042);
                return null;
            }
        }

        /// <summary>
        /// The indexer validates one named property at a time, comparing columnName against values
        /// from lookup calls; any other name, or a passing value, yields null.
        /// </summary>
        public string this[string columnName]
        {
            get
            {
                //columnName参数指定了需要验证的具体属性。这里只对指定的属性进行验证，返回该属性的错误信息
                if (columnName == ui.login.StringDecoder.DecodeString(1250637034))
                {
                    // The test is the same as the first half of the Error check, but the message
                    // comes from a different lookup.
                    if (AppState.GetInstance().IsEmptyOrTooLong(p_等级名称))
                        return ui.vip_recharge.StringDecoder.Decode(1250637034);
                }
                else if (columnName == ui.vip_Sell.StringDecryptor.DecodeString(1250636948))
                {
                    // The same test as the second half of the Error check, applied only when the
                    // base-amount column is the one being asked about.
                    if (AppState.GetInstance().IsAmountOverLimit(p_消费基数))
                        return ui.vip_Sell.SellStrings.GetString(1250637051);
                }
                return null;
            }
        }

        #endregion
    
        #region Factory Method
    
        /// <summary>
        /// Create a new vip_planTable object.
        /// </summary>
        /// <param name="id">Initial value of the Id property.</param>
        /// <param name="p_等级名称">Initial value of the p_等级名称 property.</param>
        /// <param name="p_消费基数">Initial value of the p_消费基数 property.</param>
        public static vip_planTable Createvip_planTable(global::System.Int64 id, global::System.String p_等级名称, global::System.Decimal p_消费基数)
        {
            // Assigning through the setters means a null p_等级名称 fails here, inside the factory,
            // via SetValidValue.
            vip_planTable vip_planTable = new vip_planTable();
            vip_planTable.Id = id;
            vip_planTable.p_等级名称 = p_等级名称;
            vip_planTable.p_消费基数 = p_消费基数;
            return vip_planTable;
        }

        #endregion
        #region Primitive Properties
    
        [EdmScalarProperty(EntityKeyProperty=true, IsNullable=false)]
        [DataMember()]
        public global::System.Int64 Id
        {
            get
            {
                return _Id;
            }
            set
            {
                // The key setter is guarded as in the other classes, but it looks up its
                // notification names through different calls.
                if (_Id != value)
                {
                    ReportPropertyChanging(ui.vip_Mg.StringDecoder.Decode(1250637004));
                    _Id = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged(ui.login.StringDecoder.DecodeString(1250637043));
                }
            }
        }
        private global::System.Int64 _Id;
    
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public global::System.String p_等级名称
        {
            get
            {
                return _p_等级名称;
            }
            set
            {
                ReportPropertyChanging(ui.login.StringDecoder.DecodeString(1250637034));
                _p_等级名称 = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged(ui.setting.StringDecoder.DecodeString(1250637033));
            }
        }
        private global::System.String _p_等级名称;
    
        /// <summary>
        /// Decimal base amount for the plan; the setter itself does no range check, so a too-large
        /// value is reported only through IDataErrorInfo.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public global::System.Decimal p_消费基数
        {
            get
            {
                return _p_消费基数;
            }
            set
            {
                ReportPropertyChanging(reports.StringDecoder.DecryptString(1250637030));
                // SetValidValue returns a decimal as given; any limit on its size comes from
                // AppState.IsAmountOverLimit.
                _p_消费基数 = StructuralObject.SetValidValue(value);
                ReportPropertyChanged(Common.StringDecryptor.DecodeString(1250637029));
            }
        }
        private global::System.Decimal _p_消费基数;

        #endregion
    
        #region 导航属性

        /// <summary>
        /// Many-side navigation; as with the reference in vip_countProductTable, it is hidden from
        /// XML and SOAP but kept for DataContract.
        /// </summary>
        [XmlIgnore]
        [SoapIgnore]
        [DataMember()]
        [EdmRelationshipNavigationProperty("dataModel", "vip_planTablevip_UserTable", "vip_UserTable")]
        public EntityCollection<vip_UserTable> vip_UserTable
        {
            get
            {
                // GetRelatedCollection returns the tracked collection for this relationship; items
                // appear only once they are loaded or added.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<vip_UserTable>(Common.StringDecryptor.DecodeString(1250637030), ui.vip_Sell.StringDecryptor.DecodeString(1250637029));
            }
            set
            {
                // A null collection is ignored, and a non-null one is handed to
                // InitializeRelatedCollection, which attaches it as this entity's collection.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<vip_UserTable>(ui.login.StringDecoder.DecodeString(1250637035), ui.vip_Sell.SellStrings.GetString(1250637001), value);
                }
            }
        }

        #endregion
    }

    #endregion
}
