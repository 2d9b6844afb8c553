namespace BRILELIN.Data.DataEntity
{
    using System.Data.EntityClient;

    public class BRILELINEntities : global::System.Data.Objects.ObjectContext
    {
        #region ObjectSet 속성
        private global::System.Data.Objects.ObjectSet<User> _User;
        private global::System.Data.Objects.ObjectSet<EquipmentModel> _EquipmentModel;
        private global::System.Data.Objects.ObjectSet<EquipmentModelDetails> _EquipmentModelDetails;
        private global::System.Data.Objects.ObjectSet<FileInfo> _FileInfo;
        private global::System.Data.Objects.ObjectSet<WorkflowMapping> _WorkflowMapping;
        private global::System.Data.Objects.ObjectSet<Equipment> _Equipment;
        private global::System.Data.Objects.ObjectSet<Parameter> _Parameter;
        private global::System.Data.Objects.ObjectSet<ModelParameter> _ModelParameter;
        private global::System.Data.Objects.ObjectSet<Settings> _Settings;
        private global::System.Data.Objects.ObjectSet<DriverParameter> _DriverParameter;
        private global::System.Data.Objects.ObjectSet<DriverInfo> _DriverInfo;
        private global::System.Data.Objects.ObjectSet<GEMParameter> _GEMParameter;
        private global::System.Data.Objects.ObjectSet<AgentServerInfo> _AgentServerInfo;
        #endregion
        /// <summary>
        /// 기본 생성자를 초기화합니다.
        ///</summary>
        public BRILELINEntities() 
            : base("name=BRILELINEntities", "BRILELINEntities")
        {
            this.ContextOptions.LazyLoadingEnabled = true;
        }
        /// <summary>
        /// 사용할 ConnectionString을 명시하여 새 개체 컨텍스트를 초기화합니다. 
        ///</summary>
        public BRILELINEntities(string connectionString) : 
                base(connectionString, "BRILELINEntities")
        {
            this.ContextOptions.LazyLoadingEnabled = true;
        }
        /// <summary>
        /// 기존 개체 연결을 사용하여 새 ObjectContext를 초기화합니다. 
        ///</summary>
        public BRILELINEntities(EntityConnection connection) : 
                base(connection, "BRILELINEntities")
        {
            this.ContextOptions.LazyLoadingEnabled = true;
        }
        #region ObjectSet 속성

        public global::System.Data.Objects.ObjectSet<User> User
        {
            get
            {
                if ((_User == null))
                {
                    _User = base.CreateObjectSet<User>("User");
                }
                return _User;
            }
        }

        public global::System.Data.Objects.ObjectSet<EquipmentModel> EquipmentModel
        {
            get
            {
                if ((_EquipmentModel == null))
                {
                    _EquipmentModel = base.CreateObjectSet<EquipmentModel>("EquipmentModel");
                }
                return _EquipmentModel;
            }
        }

        public global::System.Data.Objects.ObjectSet<EquipmentModelDetails> EquipmentModelDetails
        {
            get
            {
                if ((_EquipmentModelDetails == null))
                {
                    _EquipmentModelDetails = base.CreateObjectSet<EquipmentModelDetails>("EquipmentModelDetails");
                }
                return _EquipmentModelDetails;
            }
        }

        public global::System.Data.Objects.ObjectSet<FileInfo> FileInfo
        {
            get
            {
                if ((_FileInfo == null))
                {
                    _FileInfo = base.CreateObjectSet<FileInfo>("FileInfo");
                }
                return _FileInfo;
            }
        }

        public global::System.Data.Objects.ObjectSet<WorkflowMapping> WorkflowMapping
        {
            get
            {
                if ((_WorkflowMapping == null))
                {
                    _WorkflowMapping = base.CreateObjectSet<WorkflowMapping>("WorkflowMapping");
                }
                return _WorkflowMapping;
            }
        }

        public global::System.Data.Objects.ObjectSet<Equipment> Equipment
        {
            get
            {
                if ((_Equipment == null))
                {
                    _Equipment = base.CreateObjectSet<Equipment>("Equipment");
                }
                return _Equipment;
            }
        }

        public global::System.Data.Objects.ObjectSet<Parameter> Parameter
        {
            get
            {
                if ((_Parameter == null))
                {
                    _Parameter = base.CreateObjectSet<Parameter>("Parameter");
                }
                return _Parameter;
            }
        }

        public global::System.Data.Objects.ObjectSet<ModelParameter> ModelParameter
        {
            get
            {
                if ((_ModelParameter == null))
                {
                    _ModelParameter = base.CreateObjectSet<ModelParameter>("ModelParameter");
                }
                return _ModelParameter;
            }
        }
        public global::System.Data.Objects.ObjectSet<Settings> Settings
        {
            get
            {
                if ((_Settings == null))
                {
                    _Settings = base.CreateObjectSet<Settings>("Settings");
                }
                return _Settings;
            }
        }

        public global::System.Data.Objects.ObjectSet<DriverParameter> DriverParameter
        {
            get
            {
                if ((_DriverParameter == null))
                {
                    _DriverParameter = base.CreateObjectSet<DriverParameter>("DriverParameter");
                }
                return _DriverParameter;
            }
        }

        public global::System.Data.Objects.ObjectSet<DriverInfo> DriverInfo
        {
            get
            {
                if ((_DriverInfo == null))
                {
                    _DriverInfo = base.CreateObjectSet<DriverInfo>("DriverInfo");
                }
                return _DriverInfo;
            }
        }

        public global::System.Data.Objects.ObjectSet<GEMParameter> GEMParameter
        {
            get
            {
                if ((_GEMParameter == null))
                {
                    _GEMParameter = base.CreateObjectSet<GEMParameter>("GEMParameter");
                }
                return _GEMParameter;
            }
        }
        public global::System.Data.Objects.ObjectSet<AgentServerInfo> AgentServerInfo
        {
            get
            {
                if ((_AgentServerInfo == null))
                {
                    _AgentServerInfo = base.CreateObjectSet<AgentServerInfo>("AgentServerInfo");
                }
                return _AgentServerInfo;
            }
        }
        #endregion

        #region AddTo 메서드
    
        /// <summary>
        /// 지정한 개체를 User EntitySet에 추가하는 데 사용할 수 있는 편리한 메서드입니다. 
        /// </summary>
        public void AddToUser(User user)
        {
            base.AddObject("User", user);
        }

        /// <summary>
        /// 지정한 개체를 EquipmentModel EntitySet에 추가하는 데 사용할 수 있는 편리한 메서드입니다. 
        /// </summary>
        public void AddToEquipmentModel(EquipmentModel equipmentModel)
        {
            base.AddObject("EquipmentModel", equipmentModel);
        }

        /// <summary>
        /// 지정한 개체를 EquipmentModelDetails EntitySet에 추가하는 데 사용할 수 있는 편리한 메서드입니다. 
        /// </summary>
        public void AddToEquipmentModelDetails(EquipmentModelDetails equipmentModelDetails)
        {
            base.AddObject("EquipmentModelDetails", equipmentModelDetails);
        }

        /// <summary>
        /// 지정한 개체를 FileInfo EntitySet에 추가하는 데 사용할 수 있는 편리한 메서드입니다. 
        /// </summary>
        public void AddToFileInfo(FileInfo fileInfo)
        {
            base.AddObject("FileInfo", fileInfo);
        }

        /// <summary>
        /// 지정한 개체를 WorkflowMapping EntitySet에 추가하는 데 사용할 수 있는 편리한 메서드입니다. 
        /// </summary>
        public void AddToWorkflowMapping(WorkflowMapping workflowMapping)
        {
            base.AddObject("WorkflowMapping", workflowMapping);
        }

        /// <summary>
        /// 지정한 개체를 Equipment EntitySet에 추가하는 데 사용할 수 있는 편리한 메서드입니다. 
        /// </summary>
        public void AddToEquipment(Equipment equipment)
        {
            base.AddObject("Equipment", equipment);
        }

        /// <summary>
        /// 지정한 개체를 Parameter EntitySet에 추가하는 데 사용할 수 있는 편리한 메서드입니다. 
        /// </summary>
        public void AddToParameter(Parameter parameter)
        {
            base.AddObject("Parameter", parameter);
        }

        /// <summary>
        /// 지정한 개체를 ModelParameter EntitySet에 추가하는 데 사용할 수 있는 편리한 메서드입니다. 
        /// </summary>
        public void AddToModelParameter(ModelParameter modelParameter)
        {
            base.AddObject("ModelParameter", modelParameter);
        }

        /// <summary>
        /// 지정한 개체를 Settings EntitySet에 추가하는 데 사용할 수 있는 편리한 메서드입니다. 
        /// </summary>
        public void AddToSettings(Settings settings)
        {
            base.AddObject("Settings", settings);
        }

        /// <summary>
        /// 지정한 개체를 DriverParameter EntitySet에 추가하는 데 사용할 수 있는 편리한 메서드입니다. 
        /// </summary>
        public void AddToDriverParameter(DriverParameter driverParameter)
        {
            base.AddObject("DriverParameter", driverParameter);
        }

        /// <summary>
        /// 지정한 개체를 DriverInfo EntitySet에 추가하는 데 사용할 수 있는 편리한 메서드입니다. 
        /// </summary>
        public void AddToDriverInfo(DriverInfo driverInfo)
        {
            base.AddObject("DriverInfo", driverInfo);
        }

        /// <summary>
        /// 지정한 개체를 GEMParameter EntitySet에 추가하는 데 사용할 수 있는 편리한 메서드입니다. 
        /// </summary>
        public void AddToGEMParameter(GEMParameter gEMParameter)
        {
            base.AddObject("GEMParameter", gEMParameter);
        }

        /// <summary>
        /// 지정한 개체를 AgentServerInfo EntitySet에 추가하는 데 사용할 수 있는 편리한 메서드입니다. 
        /// </summary>
        public void AddToAgentServerInfo(AgentServerInfo agentServerInfo)
        {
            base.AddObject("AgentServerInfo", agentServerInfo);
        }

        #endregion

    }
}
