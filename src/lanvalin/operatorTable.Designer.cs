using System;
using System.Data.EntityClient;
using System.Data.Objects;
using System.Data.Objects.DataClasses;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Common;

namespace lanvalin
{
    [EdmEntityType(NamespaceName="dataModel", Name="operatorTable")]
    [Serializable]
    [DataContract(IsReference=true)]
    public class operatorTable : EntityObject
    {
        public static operatorTable CreateoperatorTable(long id, string ot_用户名, string ot_密码, string ot_姓名, string ot_权限组)
        {
            return new operatorTable { Id = id, ot_用户名 = ot_用户名, ot_密码 = ot_密码, ot_姓名 = ot_姓名, ot_权限组 = ot_权限组 };
        }

        [EdmScalarProperty(EntityKeyProperty=true, IsNullable=false)]
        [DataMember]
        public long Id
        {
            get
            {
                return _Id;
            }
            set
            {
                if (_Id != value)
                {
                    ReportPropertyChanging(Lookup.StringResolver.GetString(1250637002));
                    _Id = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged(ui.setting.StringDecoder.Decode(1250637007));
                }
            }
        }
        private long _Id;

        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        [DataMember]
        public string ot_用户名
        {
            get
            {
                return _ot_用户名;
            }
            set
            {
                ReportPropertyChanging(ui.setting.StringDecoder.Decode(1250637042));
                _ot_用户名 = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged(ui.vip_Sell.SellStrings.GetString(1250636995));
            }
        }
        private string _ot_用户名;

        [DataMember]
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        public string ot_密码
        {
            get
            {
                return _ot_密码;
            }
            set
            {
                ReportPropertyChanging(ui.login.StringDecoder.DecodeString(1250637040));
                _ot_密码 = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged(ui.setting.StringDecoder.Decode(1250637043));
            }
        }
        private string _ot_密码;

        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        [DataMember]
        public string ot_姓名
        {
            get
            {
                return _ot_姓名;
            }
            set
            {
                ReportPropertyChanging(reports.StringDecoder.DecryptString(1250637007));
                _ot_姓名 = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged(ui.login.StringDecoder.DecodeString(1250637041));
            }
        }
        private string _ot_姓名;

        [DataMember]
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        public string ot_权限组
        {
            get
            {
                return _ot_权限组;
            }
            set
            {
                ReportPropertyChanging(ui.vip_Sell.StringDecryptor.DecodeString(1250637050));
                _ot_权限组 = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged(reports.StringDecoder.DecryptString(1250637040));
            }
        }
        private string _ot_权限组;

        [DataMember]
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        public string ot_权限集
        {
            get
            {
                return _ot_权限集;
            }
            set
            {
                ReportPropertyChanging(ui.vip_recharge.StringDecoder.Decode(1250637005));
                _ot_权限集 = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged(ui.vip_Sell.StringDecryptor.DecodeString(1250637051));
            }
        }
        private string _ot_权限集;

        [DataMember]
        [XmlIgnore]
        [EdmRelationshipNavigationProperty("dataModel", "operatorTablesellTable", "sellTable")]
        [SoapIgnore]
        public EntityCollection<sellTable> sellTable
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<sellTable>(ui.vip_Mg.StringDecoder.Decode(1250637000), Common.StringDecryptor.DecodeString(1250637004));
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<sellTable>(ui.vip_Sell.StringDecryptor.DecodeString(1250637052), ui.login.StringDecoder.DecodeString(1250637042), value);
                }
            }
        }
    
        [DataMember]
        [XmlIgnore]
        [EdmRelationshipNavigationProperty("dataModel", "operatorTablerechargeTable", "rechargeTable")]
        [SoapIgnore]
        public EntityCollection<rechargeTable> rechargeTable
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<rechargeTable>(ui.vip_Sell.SellStrings.GetString(1250636996), Lookup.StringResolver.GetString(1250637003));
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<rechargeTable>(ui.vip_recharge.StringDecoder.Decode(1250637006), reports.StringDecoder.DecryptString(1250637041), value);
                }
            }
        }
    
        [EdmRelationshipNavigationProperty("dataModel", "operatorTablepointsTable", "pointsTable")]
        [SoapIgnore]
        [DataMember]
        [XmlIgnore]
        public EntityCollection<pointsTable> pointsTable
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<pointsTable>(ui.setting.StringDecoder.Decode(1250637044), ui.vip_Mg.StringDecoder.Decode(1250637001));
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<pointsTable>(Common.StringDecryptor.DecodeString(1250637005), ui.vip_Sell.StringDecryptor.DecodeString(1250637053), value);
                }
            }
        }
    }
}
