using System;
using System.ComponentModel;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace BRILELIN.Data.DataEntity
{
    #region Entities
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="BRILELINModel", Name="EquipmentModel")]
    [DataContract(IsReference=true)]
    [Serializable()]
    public class EquipmentModel : EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new EquipmentModel object.
        /// </summary>
        /// <param name="modelID">Initial value of the ModelID property.</param>
        public static EquipmentModel CreateEquipmentModel(global::System.String modelID)
        {
            EquipmentModel equipmentModel = new EquipmentModel();
            equipmentModel.ModelID = modelID;
            return equipmentModel;
        }
        #endregion
        #region Simple Properties
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMember()]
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
                    _ModelID = StructuralObject.SetValidValue(value, false);
                    ReportPropertyChanged("ModelID");
                }
            }
        }
        private global::System.String _ModelID;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public global::System.String Maker
        {
            get
            {
                return _Maker;
            }
            set
            {
                ReportPropertyChanging("Maker");
                _Maker = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Maker");
            }
        }
        private global::System.String _Maker;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public global::System.String Model
        {
            get
            {
                return _Model;
            }
            set
            {
                ReportPropertyChanging("Model");
                _Model = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Model");
            }
        }
        private global::System.String _Model;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public global::System.Byte[] Picture
        {
            get
            {
                return StructuralObject.GetValidValue(_Picture);
            }
            set
            {
                ReportPropertyChanging("Picture");
                _Picture = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Picture");
            }
        }
        private global::System.Byte[] _Picture;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public global::System.String Description
        {
            get
            {
                return _Description;
            }
            set
            {
                ReportPropertyChanging("Description");
                _Description = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Description");
            }
        }
        private global::System.String _Description;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public global::System.Nullable<global::System.DateTime> DateTime
        {
            get
            {
                return _DateTime;
            }
            set
            {
                ReportPropertyChanging("DateTime");
                _DateTime = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("DateTime");
            }
        }
        private global::System.Nullable<global::System.DateTime> _DateTime;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public global::System.String Modifier
        {
            get
            {
                return _Modifier;
            }
            set
            {
                ReportPropertyChanging("Modifier");
                _Modifier = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Modifier");
            }
        }
        private global::System.String _Modifier;

        #endregion

        #region Navigation Properties
    
        [XmlIgnore]
        [SoapIgnore]
        [DataMember()]
        [EdmRelationshipNavigationPropertyAttribute("BRILELINModel", "FK_EquipmentModelDetails_EquipmentModel", "EquipmentModel")]
        public EntityCollection<EquipmentModelDetails> EquipmentModelDetalis
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<EquipmentModelDetails>("BRILELINModel.FK_EquipmentModelDetails_EquipmentModel", "EquipmentModel");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<EquipmentModelDetails>("BRILELINModel.FK_EquipmentModelDetails_EquipmentModel", "EquipmentModel", value);
                }
            }
        }
    
        [XmlIgnore]
        [SoapIgnore]
        [DataMember()]
        [EdmRelationshipNavigationPropertyAttribute("BRILELINModel", "EquipmentModelGEMParameter", "GEMParameter")]
        public EntityCollection<GEMParameter> GEMParameter
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<GEMParameter>("BRILELINModel.EquipmentModelGEMParameter", "GEMParameter");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<GEMParameter>("BRILELINModel.EquipmentModelGEMParameter", "GEMParameter", value);
                }
            }
        }
    
        [XmlIgnore]
        [SoapIgnore]
        [DataMember()]
        [EdmRelationshipNavigationPropertyAttribute("BRILELINModel", "EquipmentModelModelParameter", "ModelParameter")]
        public EntityCollection<ModelParameter> ModelParameter
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<ModelParameter>("BRILELINModel.EquipmentModelModelParameter", "ModelParameter");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<ModelParameter>("BRILELINModel.EquipmentModelModelParameter", "ModelParameter", value);
                }
            }
        }

        #endregion
    }
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="BRILELINModel", Name="EquipmentModelDetails")]
    [DataContract(IsReference=true)]
    [Serializable()]
    public class EquipmentModelDetails : EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new EquipmentModelDetails object.
        /// </summary>
        /// <param name="modelID">Initial value of the ModelID property.</param>
        /// <param name="version">Initial value of the Version property.</param>
        public static EquipmentModelDetails CreateEquipmentModelDetails(global::System.String modelID, global::System.String version)
        {
            EquipmentModelDetails equipmentModelDetails = new EquipmentModelDetails();
            equipmentModelDetails.ModelID = modelID;
            equipmentModelDetails.Version = version;
            return equipmentModelDetails;
        }
        #endregion
        #region Simple Properties
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMember()]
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
                    _ModelID = StructuralObject.SetValidValue(value, false);
                    ReportPropertyChanged("ModelID");
                }
            }
        }
        private global::System.String _ModelID;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMember()]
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
                    _Version = StructuralObject.SetValidValue(value, false);
                    ReportPropertyChanged("Version");
                }
            }
        }
        private global::System.String _Version;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public global::System.String Description
        {
            get
            {
                return _Description;
            }
            set
            {
                ReportPropertyChanging("Description");
                _Description = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Description");
            }
        }
        private global::System.String _Description;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public global::System.Nullable<global::System.DateTime> DateTime
        {
            get
            {
                return _DateTime;
            }
            set
            {
                ReportPropertyChanging("DateTime");
                _DateTime = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("DateTime");
            }
        }
        private global::System.Nullable<global::System.DateTime> _DateTime;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public global::System.String Modifier
        {
            get
            {
                return _Modifier;
            }
            set
            {
                ReportPropertyChanging("Modifier");
                _Modifier = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Modifier");
            }
        }
        private global::System.String _Modifier;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public global::System.String LockState
        {
            get
            {
                return _LockState;
            }
            set
            {
                ReportPropertyChanging("LockState");
                _LockState = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("LockState");
            }
        }
        private global::System.String _LockState;

        #endregion

        #region Navigation Properties
    
        [XmlIgnore]
        [SoapIgnore]
        [DataMember()]
        [EdmRelationshipNavigationPropertyAttribute("BRILELINModel", "FK_EquipmentModelDetails_EquipmentModel", "EquipmentModelDetails")]
        public EquipmentModel EquipmentModel
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<EquipmentModel>("BRILELINModel.FK_EquipmentModelDetails_EquipmentModel", "EquipmentModelDetails").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<EquipmentModel>("BRILELINModel.FK_EquipmentModelDetails_EquipmentModel", "EquipmentModelDetails").Value = value;
            }
        }
    
        [Browsable(false)]
        [DataMember()]
        public EntityReference<EquipmentModel> EquipmentModelReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<EquipmentModel>("BRILELINModel.FK_EquipmentModelDetails_EquipmentModel", "EquipmentModelDetails");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<EquipmentModel>("BRILELINModel.FK_EquipmentModelDetails_EquipmentModel", "EquipmentModelDetails", value);
                }
            }
        }
    
        [XmlIgnore]
        [SoapIgnore]
        [DataMember()]
        [EdmRelationshipNavigationPropertyAttribute("BRILELINModel", "EquipmentModelDetailsDriverInfo", "DriverInfo")]
        public EntityCollection<DriverInfo> DriverInfo
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<DriverInfo>("BRILELINModel.EquipmentModelDetailsDriverInfo", "DriverInfo");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<DriverInfo>("BRILELINModel.EquipmentModelDetailsDriverInfo", "DriverInfo", value);
                }
            }
        }
    
        [XmlIgnore]
        [SoapIgnore]
        [DataMember()]
        [EdmRelationshipNavigationPropertyAttribute("BRILELINModel", "EquipmentModelDetailsEquipment", "Equipment")]
        public EntityCollection<Equipment> Equipment
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<Equipment>("BRILELINModel.EquipmentModelDetailsEquipment", "Equipment");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<Equipment>("BRILELINModel.EquipmentModelDetailsEquipment", "Equipment", value);
                }
            }
        }
    
        [XmlIgnore]
        [SoapIgnore]
        [DataMember()]
        [EdmRelationshipNavigationPropertyAttribute("BRILELINModel", "EquipmentModelDetailsFileInfo", "FileInfo")]
        public EntityCollection<FileInfo> FileInfo
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<FileInfo>("BRILELINModel.EquipmentModelDetailsFileInfo", "FileInfo");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<FileInfo>("BRILELINModel.EquipmentModelDetailsFileInfo", "FileInfo", value);
                }
            }
        }
    
        [XmlIgnore]
        [SoapIgnore]
        [DataMember()]
        [EdmRelationshipNavigationPropertyAttribute("BRILELINModel", "EquipmentModelDetailsWorkflowMapping", "WorkflowMapping")]
        public EntityCollection<WorkflowMapping> WorkflowMapping
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<WorkflowMapping>("BRILELINModel.EquipmentModelDetailsWorkflowMapping", "WorkflowMapping");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<WorkflowMapping>("BRILELINModel.EquipmentModelDetailsWorkflowMapping", "WorkflowMapping", value);
                }
            }
        }

        #endregion
    }
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="BRILELINModel", Name="FileInfo")]
    [DataContract(IsReference=true)]
    [Serializable()]
    public class FileInfo : EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new FileInfo object.
        /// </summary>
        /// <param name="modelID">Initial value of the ModelID property.</param>
        /// <param name="version">Initial value of the Version property.</param>
        /// <param name="fileName">Initial value of the FileName property.</param>
        /// <param name="fileType">Initial value of the FileType property.</param>
        public static FileInfo CreateFileInfo(global::System.String modelID, global::System.String version, global::System.String fileName, global::System.String fileType)
        {
            FileInfo fileInfo = new FileInfo();
            fileInfo.ModelID = modelID;
            fileInfo.Version = version;
            fileInfo.FileName = fileName;
            fileInfo.FileType = fileType;
            return fileInfo;
        }
        #endregion
        #region Simple Properties
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMember()]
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
                    _ModelID = StructuralObject.SetValidValue(value, false);
                    ReportPropertyChanged("ModelID");
                }
            }
        }
        private global::System.String _ModelID;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMember()]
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
                    _Version = StructuralObject.SetValidValue(value, false);
                    ReportPropertyChanged("Version");
                }
            }
        }
        private global::System.String _Version;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMember()]
        public global::System.String FileName
        {
            get
            {
                return _FileName;
            }
            set
            {
                if (_FileName != value)
                {
                    ReportPropertyChanging("FileName");
                    _FileName = StructuralObject.SetValidValue(value, false);
                    ReportPropertyChanged("FileName");
                }
            }
        }
        private global::System.String _FileName;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public global::System.String FileType
        {
            get
            {
                return _FileType;
            }
            set
            {
                ReportPropertyChanging("FileType");
                _FileType = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("FileType");
            }
        }
        private global::System.String _FileType;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public global::System.String ConfigFileName
        {
            get
            {
                return _ConfigFileName;
            }
            set
            {
                ReportPropertyChanging("ConfigFileName");
                _ConfigFileName = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("ConfigFileName");
            }
        }
        private global::System.String _ConfigFileName;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public global::System.String Description
        {
            get
            {
                return _Description;
            }
            set
            {
                ReportPropertyChanging("Description");
                _Description = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Description");
            }
        }
        private global::System.String _Description;

        #endregion

        #region Navigation Properties
    
        [XmlIgnore]
        [SoapIgnore]
        [DataMember()]
        [EdmRelationshipNavigationPropertyAttribute("BRILELINModel", "EquipmentModelDetailsFileInfo", "EquipmentModelDetails")]
        public EquipmentModelDetails EquipmentModelDetails
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<EquipmentModelDetails>("BRILELINModel.EquipmentModelDetailsFileInfo", "EquipmentModelDetails").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<EquipmentModelDetails>("BRILELINModel.EquipmentModelDetailsFileInfo", "EquipmentModelDetails").Value = value;
            }
        }
    
        [Browsable(false)]
        [DataMember()]
        public EntityReference<EquipmentModelDetails> EquipmentModelDetailsReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<EquipmentModelDetails>("BRILELINModel.EquipmentModelDetailsFileInfo", "EquipmentModelDetails");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<EquipmentModelDetails>("BRILELINModel.EquipmentModelDetailsFileInfo", "EquipmentModelDetails", value);
                }
            }
        }

        #endregion
    }
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="BRILELINModel", Name="GEMParameter")]
    [DataContract(IsReference=true)]
    [Serializable()]
    public class GEMParameter : EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new GEMParameter object.
        /// </summary>
        /// <param name="modelID">Initial value of the ModelID property.</param>
        /// <param name="gemSettingID">Initial value of the GemSettingID property.</param>
        public static GEMParameter CreateGEMParameter(global::System.String modelID, global::System.String gemSettingID)
        {
            GEMParameter gEMParameter = new GEMParameter();
            gEMParameter.ModelID = modelID;
            gEMParameter.GemSettingID = gemSettingID;
            return gEMParameter;
        }
        #endregion
        #region Simple Properties
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMember()]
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
                    _ModelID = StructuralObject.SetValidValue(value, false);
                    ReportPropertyChanged("ModelID");
                }
            }
        }
        private global::System.String _ModelID;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public global::System.Byte[] GEMObject
        {
            get
            {
                return StructuralObject.GetValidValue(_GEMObject);
            }
            set
            {
                ReportPropertyChanging("GEMObject");
                _GEMObject = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("GEMObject");
            }
        }
        private global::System.Byte[] _GEMObject;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public global::System.Nullable<global::System.DateTime> DateTime
        {
            get
            {
                return _DateTime;
            }
            set
            {
                ReportPropertyChanging("DateTime");
                _DateTime = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("DateTime");
            }
        }
        private global::System.Nullable<global::System.DateTime> _DateTime;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public global::System.String Modifier
        {
            get
            {
                return _Modifier;
            }
            set
            {
                ReportPropertyChanging("Modifier");
                _Modifier = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Modifier");
            }
        }
        private global::System.String _Modifier;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public global::System.String Description
        {
            get
            {
                return _Description;
            }
            set
            {
                ReportPropertyChanging("Description");
                _Description = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Description");
            }
        }
        private global::System.String _Description;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMember()]
        public global::System.String GemSettingID
        {
            get
            {
                return _GemSettingID;
            }
            set
            {
                if (_GemSettingID != value)
                {
                    ReportPropertyChanging("GemSettingID");
                    _GemSettingID = StructuralObject.SetValidValue(value, false);
                    ReportPropertyChanged("GemSettingID");
                }
            }
        }
        private global::System.String _GemSettingID;

        #endregion

        #region Navigation Properties
    
        [XmlIgnore]
        [SoapIgnore]
        [DataMember()]
        [EdmRelationshipNavigationPropertyAttribute("BRILELINModel", "EquipmentModelGEMParameter", "EquipmentModel")]
        public EquipmentModel EquipmentModel
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<EquipmentModel>("BRILELINModel.EquipmentModelGEMParameter", "EquipmentModel").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<EquipmentModel>("BRILELINModel.EquipmentModelGEMParameter", "EquipmentModel").Value = value;
            }
        }
    
        [Browsable(false)]
        [DataMember()]
        public EntityReference<EquipmentModel> EquipmentModelReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<EquipmentModel>("BRILELINModel.EquipmentModelGEMParameter", "EquipmentModel");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<EquipmentModel>("BRILELINModel.EquipmentModelGEMParameter", "EquipmentModel", value);
                }
            }
        }

        #endregion
    }
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="BRILELINModel", Name="ModelParameter")]
    [DataContract(IsReference=true)]
    [Serializable()]
    public class ModelParameter : EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new ModelParameter object.
        /// </summary>
        /// <param name="modelID">Initial value of the ModelID property.</param>
        /// <param name="name">Initial value of the Name property.</param>
        public static ModelParameter CreateModelParameter(global::System.String modelID, global::System.String name)
        {
            ModelParameter modelParameter = new ModelParameter();
            modelParameter.ModelID = modelID;
            modelParameter.Name = name;
            return modelParameter;
        }
        #endregion
        #region Simple Properties
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMember()]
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
                    _ModelID = StructuralObject.SetValidValue(value, false);
                    ReportPropertyChanged("ModelID");
                }
            }
        }
        private global::System.String _ModelID;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMember()]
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
                    _Name = StructuralObject.SetValidValue(value, false);
                    ReportPropertyChanged("Name");
                }
            }
        }
        private global::System.String _Name;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public global::System.String Value
        {
            get
            {
                return _Value;
            }
            set
            {
                ReportPropertyChanging("Value");
                _Value = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Value");
            }
        }
        private global::System.String _Value;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public global::System.String Description
        {
            get
            {
                return _Description;
            }
            set
            {
                ReportPropertyChanging("Description");
                _Description = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Description");
            }
        }
        private global::System.String _Description;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public global::System.Nullable<global::System.DateTime> DateTime
        {
            get
            {
                return _DateTime;
            }
            set
            {
                ReportPropertyChanging("DateTime");
                _DateTime = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("DateTime");
            }
        }
        private global::System.Nullable<global::System.DateTime> _DateTime;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public global::System.String Modifier
        {
            get
            {
                return _Modifier;
            }
            set
            {
                ReportPropertyChanging("Modifier");
                _Modifier = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Modifier");
            }
        }
        private global::System.String _Modifier;

        #endregion

        #region Navigation Properties
    
        [XmlIgnore]
        [SoapIgnore]
        [DataMember()]
        [EdmRelationshipNavigationPropertyAttribute("BRILELINModel", "EquipmentModelModelParameter", "EquipmentModel")]
        public EquipmentModel EquipmentModel
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<EquipmentModel>("BRILELINModel.EquipmentModelModelParameter", "EquipmentModel").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<EquipmentModel>("BRILELINModel.EquipmentModelModelParameter", "EquipmentModel").Value = value;
            }
        }
    
        [Browsable(false)]
        [DataMember()]
        public EntityReference<EquipmentModel> EquipmentModelReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<EquipmentModel>("BRILELINModel.EquipmentModelModelParameter", "EquipmentModel");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<EquipmentModel>("BRILELINModel.EquipmentModelModelParameter", "EquipmentModel", value);
                }
            }
        }

        #endregion
    }

    #endregion
    
}
