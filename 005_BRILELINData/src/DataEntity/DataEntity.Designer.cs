#pragma warning disable 1591

using System;

namespace BRILELIN.Data.DataEntity
{
    #region Entities

    #region AgentServerInfo

    /// <summary>
    /// 에이전트 서버(EES) 정보
    /// </summary>
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="BRILELINModel", Name="AgentServerInfo")]
    [global::System.Serializable()]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    public class AgentServerInfo : global::System.Data.Objects.DataClasses.EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// 새 AgentServerInfo 개체를 만듭니다.
        /// </summary>
        /// <param name="agentID">ID of Agent Server, AgentID는 IP주소 입니다.</param>
        /// <param name="failoverUse">페일오버 사용 여부 입니다.</param>
        /// <param name="originIP">이력머신의 Origin IP 입니다. 정비 모드에서 원함에 따라 변경 될 수 있습니다.</param>
        public static AgentServerInfo CreateAgentServerInfo(global::System.String agentID, global::System.Boolean failoverUse, global::System.String originIP)
        {
            AgentServerInfo agentServerInfo = new AgentServerInfo();
            agentServerInfo.AgentID = agentID;
            agentServerInfo.FailoverUse = failoverUse;
            agentServerInfo.OriginIP = originIP;
            return agentServerInfo;
        }

        #endregion
        #region Primitive Properties
    
        /// <summary>
        /// ID of Agent Server, AgentID는 IP주소 입니다.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String AgentID
        {
            get
            {
                return _AgentID;
            }
            set
            {
                if (_AgentID != value)
                {
                    ReportPropertyChanging("AgentID");
                    _AgentID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                    ReportPropertyChanged("AgentID");
                }
            }
        }
        private global::System.String _AgentID;
        private global::System.String _OriginTargetID;
        private global::System.String _TargetID;
        private global::System.String _FailoverServerID;
        private global::System.Boolean _FailoverUse;
        private global::System.String _OriginIP;
        private Nullable<global::System.DateTime> _State;
        private global::System.String _AgentName;
        
        /// <summary>
        /// 이력머신의 Origin TargetID 입니다. 정비 모드에서 Target 변경되어도 Origin TargetID는 유지 됩니다. 6.1.x 에서 BRILELIN 이력 동기화 처리를 하기위함입니다.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String OriginTargetID
        {
            get
            {
                return _OriginTargetID;
            }
            set
            {
                ReportPropertyChanging("OriginTargetID");
                _OriginTargetID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("OriginTargetID");
            }
        }
    
        /// <summary>
        /// 이력머신의 TargetID 입니다. 정비 모드에서 Target 변경 시 변경됩니다.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String TargetID
        {
            get
            {
                return _TargetID;
            }
            set
            {
                ReportPropertyChanging("TargetID");
                _TargetID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("TargetID");
            }
        }
    
        /// <summary>
        /// Failover 개시자 ID. 어플리케이션 IP+PID, EES IP+ PID 입니다. 다른 PID는 다를 수 있기 때문에 검출시 PID 미포함 IP 문자열까지만 검색합니다.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String FailoverServerID
        {
            get
            {
                return _FailoverServerID;
            }
            set
            {
                ReportPropertyChanging("FailoverServerID");
                _FailoverServerID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("FailoverServerID");
            }
        }
    
        /// <summary>
        /// 페일오버 사용 여부 입니다.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Boolean FailoverUse
        {
            get
            {
                return _FailoverUse;
            }
            set
            {
                ReportPropertyChanging("FailoverUse");
                _FailoverUse = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("FailoverUse");
            }
        }
    
        /// <summary>
        /// 이력머신의 Origin IP 입니다. 정비 모드에서 원함에 따라 변경 될 수 있습니다.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String OriginIP
        {
            get
            {
                return _OriginIP;
            }
            set
            {
                ReportPropertyChanging("OriginIP");
                _OriginIP = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("OriginIP");
            }
        }
    
        /// <summary>
        /// 에이전트 서버 상태 시간, NULL이면 정상, SET 된 경우 Failover 가능 시간 입니다. (Failover Waiting Time)
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<global::System.DateTime> State
        {
            get
            {
                return _State;
            }
            set
            {
                ReportPropertyChanging("State");
                _State = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("State");
            }
        }
    
        /// <summary>
        /// 에이전트 서버 명, 별칭 EES_Not Use
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String AgentName
        {
            get
            {
                return _AgentName;
            }
            set
            {
                ReportPropertyChanging("AgentName");
                _AgentName = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("AgentName");
            }
        }

        #endregion

    
    }
    #endregion
    
    #region DriverInfo

    /// <summary>
    /// Driver Information
    /// </summary>
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="BRILELINModel", Name="DriverInfo")]
    [global::System.Serializable()]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    public class DriverInfo : global::System.Data.Objects.DataClasses.EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// 새 DriverInfo 개체를 만듭니다.
        /// </summary>
        /// <param name="modelID">Model ID</param>
        /// <param name="version">Model 버전</param>
        /// <param name="driverFileName">드라이버파일명.확장자</param>
        /// <param name="parameterInfo">드라이버 파라미터 정보</param>
        public static DriverInfo CreateDriverInfo(global::System.String modelID, global::System.String version, global::System.String driverFileName, global::System.String parameterInfo)
        {
            DriverInfo driverInfo = new DriverInfo();
            driverInfo.ModelID = modelID;
            driverInfo.Version = version;
            driverInfo.DriverFileName = driverFileName;
            driverInfo.ParameterInfo = parameterInfo;
            return driverInfo;
        }

        #endregion
        #region Primitive Properties
    
        /// <summary>
        /// Model ID
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String ModelID
        {
            get
            {
                return _ModelID;
            }
            set
            {
                if (_ModelID != value)
                {
                    ReportPropertyChanging("ModelID");
                    _ModelID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                    ReportPropertyChanged("ModelID");
                }
            }
        }
        private global::System.String _ModelID;
    
        /// <summary>
        /// Driver 버전
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String Version
        {
            get
            {
                return _Version;
            }
            set
            {
                if (_Version != value)
                {
                    ReportPropertyChanging("Version");
                    _Version = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                    ReportPropertyChanged("Version");
                }
            }
        }
        private global::System.String _Version;
    
        /// <summary>
        /// 드라이버파일명.확장자
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String DriverFileName
        {
            get
            {
                return _DriverFileName;
            }
            set
            {
                if (_DriverFileName != value)
                {
                    ReportPropertyChanging("DriverFileName");
                    _DriverFileName = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                    ReportPropertyChanged("DriverFileName");
                }
            }
        }
        private global::System.String _DriverFileName;
    
        /// <summary>
        /// 드라이버 파라미터 정보
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String ParameterInfo
        {
            get
            {
                return _ParameterInfo;
            }
            set
            {
                ReportPropertyChanging("ParameterInfo");
                _ParameterInfo = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("ParameterInfo");
            }
        }
        private global::System.String _ParameterInfo;
    
        /// <summary>
        /// 설명
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String Description
        {
            get
            {
                return _Description;
            }
            set
            {
                ReportPropertyChanging("Description");
                _Description = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Description");
            }
        }
        private global::System.String _Description;

        #endregion
        #region Navigation Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("BRILELINModel", "EquipmentModelDetailsDriverInfo", "EquipmentModelDetails")]
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public EquipmentModelDetails EquipmentModelDetails
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<EquipmentModelDetails>("BRILELINModel.EquipmentModelDetailsDriverInfo", "EquipmentModelDetails").Value;
            }
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<EquipmentModelDetails>("BRILELINModel.EquipmentModelDetailsDriverInfo", "EquipmentModelDetails").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.ComponentModel.Browsable(false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityReference<EquipmentModelDetails> EquipmentModelDetailsReference
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<EquipmentModelDetails>("BRILELINModel.EquipmentModelDetailsDriverInfo", "EquipmentModelDetails");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<EquipmentModelDetails>("BRILELINModel.EquipmentModelDetailsDriverInfo", "EquipmentModelDetails", value);
                }
            }
        }

        #endregion

    
    }
    #endregion
    
    #region DriverParameter

    /// <summary>
    /// Equipment Driver Parameter
    /// </summary>
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="BRILELINModel", Name="DriverParameter")]
    [global::System.Serializable()]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    public class DriverParameter : global::System.Data.Objects.DataClasses.EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// 새 DriverParameter 개체를 만듭니다.
        /// </summary>
        /// <param name="equipmentID">Equipment ID</param>
        /// <param name="driverName">드라이버 명</param>
        /// <param name="driverFileName">드라이버파일명.확장자</param>
        /// <param name="name">파라미터명</param>
        public static DriverParameter CreateDriverParameter(global::System.String equipmentID, global::System.String driverName, global::System.String driverFileName, global::System.String name)
        {
            DriverParameter driverParameter = new DriverParameter();
            driverParameter.EquipmentID = equipmentID;
            driverParameter.DriverName = driverName;
            driverParameter.DriverFileName = driverFileName;
            driverParameter.Name = name;
            return driverParameter;
        }

        #endregion
        #region Primitive Properties
    
        /// <summary>
        /// Equipment ID
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String EquipmentID
        {
            get
            {
                return _EquipmentID;
            }
            set
            {
                if (_EquipmentID != value)
                {
                    ReportPropertyChanging("EquipmentID");
                    _EquipmentID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                    ReportPropertyChanged("EquipmentID");
                }
            }
        }
        private global::System.String _EquipmentID;
    
        /// <summary>
        /// 드라이버 명
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String DriverName
        {
            get
            {
                return _DriverName;
            }
            set
            {
                if (_DriverName != value)
                {
                    ReportPropertyChanging("DriverName");
                    _DriverName = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                    ReportPropertyChanged("DriverName");
                }
            }
        }
        private global::System.String _DriverName;
    
        /// <summary>
        /// 드라이버파일명.확장자
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String DriverFileName
        {
            get
            {
                return _DriverFileName;
            }
            set
            {
                ReportPropertyChanging("DriverFileName");
                _DriverFileName = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("DriverFileName");
            }
        }
        private global::System.String _DriverFileName;
    
        /// <summary>
        /// 파라미터명
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String Name
        {
            get
            {
                return _Name;
            }
            set
            {
                if (_Name != value)
                {
                    ReportPropertyChanging("Name");
                    _Name = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                    ReportPropertyChanged("Name");
                }
            }
        }
        private global::System.String _Name;
    
        /// <summary>
        /// 값
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String Value
        {
            get
            {
                return _Value;
            }
            set
            {
                ReportPropertyChanging("Value");
                _Value = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Value");
            }
        }
        private global::System.String _Value;
    
        /// <summary>
        /// 설명
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String Description
        {
            get
            {
                return _Description;
            }
            set
            {
                ReportPropertyChanging("Description");
                _Description = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Description");
            }
        }
        private global::System.String _Description;
    
        /// <summary>
        /// 파라미터 변경 일시
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<global::System.DateTime> DateTime
        {
            get
            {
                return _DateTime;
            }
            set
            {
                ReportPropertyChanging("DateTime");
                _DateTime = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("DateTime");
            }
        }
        private Nullable<global::System.DateTime> _DateTime;
    
        /// <summary>
        /// 변경자
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String Modifier
        {
            get
            {
                return _Modifier;
            }
            set
            {
                ReportPropertyChanging("Modifier");
                _Modifier = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Modifier");
            }
        }
        private global::System.String _Modifier;
    
        /// <summary>
        /// GEM GemSettingModule GemSettingFile 값 입니다.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String GemSettingID
        {
            get
            {
                return _GemSettingID;
            }
            set
            {
                ReportPropertyChanging("GemSettingID");
                _GemSettingID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("GemSettingID");
            }
        }
        private global::System.String _GemSettingID;

        #endregion
        #region Navigation Properties
    
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("BRILELINModel", "EquipmentDriverParameter", "Equipment")]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Equipment Equipment
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Equipment>("BRILELINModel.EquipmentDriverParameter", "Equipment").Value;
            }
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Equipment>("BRILELINModel.EquipmentDriverParameter", "Equipment").Value = value;
            }
        }
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        public global::System.Data.Objects.DataClasses.EntityReference<Equipment> EquipmentReference
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Equipment>("BRILELINModel.EquipmentDriverParameter", "Equipment");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Equipment>("BRILELINModel.EquipmentDriverParameter", "Equipment", value);
                }
            }
        }

        #endregion

    
    }
    #endregion
    
    #region Equipment

    /// <summary>
    /// 설비 정보 테이블.
    /// </summary>
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="BRILELINModel", Name="Equipment")]
    [global::System.Serializable()]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    public class Equipment : global::System.Data.Objects.DataClasses.EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// 새 Equipment 개체를 만듭니다.
        /// </summary>
        /// <param name="equipmentID">설비 ID</param>
        /// <param name="line">라인명</param>
        /// <param name="modelID">모델명</param>
        /// <param name="version">버전명 - 설비에 적용된 모델 버전</param>
        /// <param name="cusLibVersion"> - 설비에 적용된 CusLib 버전</param>
        public static Equipment CreateEquipment(global::System.String equipmentID, global::System.String line, global::System.String modelID, global::System.String version, global::System.String cusLibVersion)
        {
            Equipment equipment = new Equipment();
            equipment.EquipmentID = equipmentID;
            equipment.Line = line;
            equipment.ModelID = modelID;
            equipment.Version = version;
            equipment.CusLibVersion = cusLibVersion;
            return equipment;
        }

        #endregion
        #region Primitive Properties
    
        /// <summary>
        /// 설비 ID
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String EquipmentID
        {
            get
            {
                return _EquipmentID;
            }
            set
            {
                if (_EquipmentID != value)
                {
                    ReportPropertyChanging("EquipmentID");
                    _EquipmentID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                    ReportPropertyChanged("EquipmentID");
                }
            }
        }
        private global::System.String _EquipmentID;
    
        /// <summary>
        /// 라인명
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String Line
        {
            get
            {
                return _Line;
            }
            set
            {
                ReportPropertyChanging("Line");
                _Line = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Line");
            }
        }
        private global::System.String _Line;
    
        /// <summary>
        /// 모델명
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String ModelID
        {
            get
            {
                return _ModelID;
            }
            set
            {
                ReportPropertyChanging("ModelID");
                _ModelID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("ModelID");
            }
        }
        private global::System.String _ModelID;
    
        /// <summary>
        /// 버전명 - 설비에 적용된 모델 버전
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String Version
        {
            get
            {
                return _Version;
            }
            set
            {
                ReportPropertyChanging("Version");
                _Version = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Version");
            }
        }
        private global::System.String _Version;
    
        /// <summary>
        /// 설비에 적용된 PIS_CusLib 버전
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String CusLibVersion
        {
            get
            {
                return _CusLibVersion;
            }
            set
            {
                ReportPropertyChanging("CusLibVersion");
                _CusLibVersion = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("CusLibVersion");
            }
        }
        private global::System.String _CusLibVersion;
    
        /// <summary>
        /// 서버명, Equipment(Legacy) 일 경우 설비명으로 Log 경로를 조합 함.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String ServerName
        {
            get
            {
                return _ServerName;
            }
            set
            {
                ReportPropertyChanging("ServerName");
                _ServerName = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("ServerName");
            }
        }
        private global::System.String _ServerName;
    
        /// <summary>
        /// 서버IP, Equipment(Legacy) 일 경우 설비명으로 Log 경로를 조합 함.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String ServerIP
        {
            get
            {
                return _ServerIP;
            }
            set
            {
                ReportPropertyChanging("ServerIP");
                _ServerIP = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("ServerIP");
            }
        }
        private global::System.String _ServerIP;
    
        /// <summary>
        /// 로그 경로
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String LogPath
        {
            get
            {
                return _LogPath;
            }
            set
            {
                ReportPropertyChanging("LogPath");
                _LogPath = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("LogPath");
            }
        }
        private global::System.String _LogPath;
    
        /// <summary>
        /// 경로 저장 타입. Unknown: 알수 없음, Directory : 하위 경로에 날짜별 저장, File: 설비명.yyyyMMdd 형식으로 저장
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String LogStyle
        {
            get
            {
                return _LogStyle;
            }
            set
            {
                ReportPropertyChanging("LogStyle");
                _LogStyle = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("LogStyle");
            }
        }
        private global::System.String _LogStyle = "DAILY";
    
        /// <summary>
        /// 로그 보존 일수
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int32 LogBackupDays
        {
            get
            {
                return _LogBackupDays;
            }
            set
            {
                ReportPropertyChanging("LogBackupDays");
                _LogBackupDays = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("LogBackupDays");
            }
        }
        private global::System.Int32 _LogBackupDays = 30;
    
        /// <summary>
        /// 설명
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String Description
        {
            get
            {
                return _Description;
            }
            set
            {
                ReportPropertyChanging("Description");
                _Description = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Description");
            }
        }
        private global::System.String _Description;
    
        /// <summary>
        /// 설비 정보 변경 일시
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<global::System.DateTime> DateTime
        {
            get
            {
                return _DateTime;
            }
            set
            {
                ReportPropertyChanging("DateTime");
                _DateTime = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("DateTime");
            }
        }
        private Nullable<global::System.DateTime> _DateTime;
    
        /// <summary>
        /// 변경자
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String Modifier
        {
            get
            {
                return _Modifier;
            }
            set
            {
                ReportPropertyChanging("Modifier");
                _Modifier = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Modifier");
            }
        }
        private global::System.String _Modifier;
    
        /// <summary>
        /// 실행중인 버전
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String RunningVersion
        {
            get
            {
                return _RunningVersion;
            }
            set
            {
                ReportPropertyChanging("RunningVersion");
                _RunningVersion = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("RunningVersion");
            }
        }
        private global::System.String _RunningVersion;
    
        /// <summary>
        /// 이력 머신의 Origin IP 입니다. 설비 Agent 와 통신이 끊긴 후 IP 가 변경될 수 있으며 구분이 계속 필요합니다.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String OriginServerIP
        {
            get
            {
                return _OriginServerIP;
            }
            set
            {
                ReportPropertyChanging("OriginServerIP");
                _OriginServerIP = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("OriginServerIP");
            }
        }
        private global::System.String _OriginServerIP;

        #endregion
        #region Navigation Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("BRILELINModel", "EquipmentModelDetailsEquipment", "EquipmentModelDetails")]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public EquipmentModelDetails EquipmentModelDetails
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<EquipmentModelDetails>("BRILELINModel.EquipmentModelDetailsEquipment", "EquipmentModelDetails").Value;
            }
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<EquipmentModelDetails>("BRILELINModel.EquipmentModelDetailsEquipment", "EquipmentModelDetails").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.ComponentModel.Browsable(false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityReference<EquipmentModelDetails> EquipmentModelDetailsReference
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<EquipmentModelDetails>("BRILELINModel.EquipmentModelDetailsEquipment", "EquipmentModelDetails");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<EquipmentModelDetails>("BRILELINModel.EquipmentModelDetailsEquipment", "EquipmentModelDetails", value);
                }
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("BRILELINModel", "EquipmentParameter", "Parameter")]
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityCollection<Parameter> Parameter
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<Parameter>("BRILELINModel.EquipmentParameter", "Parameter");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<Parameter>("BRILELINModel.EquipmentParameter", "Parameter", value);
                }
            }
        }
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("BRILELINModel", "EquipmentDriverParameter", "DriverParameter")]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public global::System.Data.Objects.DataClasses.EntityCollection<DriverParameter> DriverParameter
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<DriverParameter>("BRILELINModel.EquipmentDriverParameter", "DriverParameter");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<DriverParameter>("BRILELINModel.EquipmentDriverParameter", "DriverParameter", value);
                }
            }
        }

        #endregion

    
    }
    #endregion

    #endregion

}

#pragma warning restore 1591
