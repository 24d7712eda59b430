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
    [EdmEntityType(NamespaceName="dataModel", Name="logTable")]
    [Serializable]
    [DataContract(IsReference=true)]
    public class logTable : EntityObject
    {
        public static logTable CreatelogTable(long id, DateTime lg_操作日期, string lg_操作员, string lg_操作摘要, string lg_操作内容)
        {
            return new logTable { Id = id, lg_操作日期 = lg_操作日期, lg_操作员 = lg_操作员, lg_操作摘要 = lg_操作摘要, lg_操作内容 = lg_操作内容 };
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
        public System.DateTime lg_操作日期
        {
            get
            {
                return _lg_操作日期;
            }
            set
            {
                ReportPropertyChanging(ui.setting.StringDecoder.Decode(1250637040));
                _lg_操作日期 = StructuralObject.SetValidValue(value);
                ReportPropertyChanged(ui.vip_Sell.StringDecryptor.DecodeString(1250637048));
            }
        }
        private global::System.DateTime _lg_操作日期;
    
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        [DataMember]
        public string lg_操作员
        {
            get
            {
                return _lg_操作员;
            }
            set
            {
                ReportPropertyChanging(ui.login.StringDecoder.DecodeString(1250637006));
                _lg_操作员 = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged(ui.setting.StringDecoder.Decode(1250637041));
            }
        }
        private global::System.String _lg_操作员;
    
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        [DataMember]
        public string lg_操作摘要
        {
            get
            {
                return _lg_操作摘要;
            }
            set
            {
                ReportPropertyChanging(reports.StringDecoder.DecryptString(1250637005));
                _lg_操作摘要 = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged(ui.login.StringDecoder.DecodeString(1250637007));
            }
        }
        private global::System.String _lg_操作摘要;
    
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        [DataMember]
        public string lg_操作内容
        {
            get
            {
                return _lg_操作内容;
            }
            set
            {
                ReportPropertyChanging(ui.vip_Sell.StringDecryptor.DecodeString(1250637049));
                _lg_操作内容 = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged(reports.StringDecoder.DecryptString(1250637006));
            }
        }
        private global::System.String _lg_操作内容;
    }
}
