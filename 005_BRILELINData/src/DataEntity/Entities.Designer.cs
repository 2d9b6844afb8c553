using System;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;

namespace BRILELIN.Data.DataEntity
{
    // The entity types of the User, Parameter, WorkflowMapping and Settings sets; their columns
    // mirror BRILELIN.Data.Model.User, Parameter, WorkflowMapping and Settings.

    [EdmEntityTypeAttribute(NamespaceName="BRILELINModel", Name="User")]
    [DataContract(IsReference=true)]
    [Serializable()]
    public class User : EntityObject
    {
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)] [DataMember()] public String ID { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] [DataMember()] public String Name { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] [DataMember()] public String Password { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] [DataMember()] public String UserGroup { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] [DataMember()] public String Email { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] [DataMember()] public String Phone { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] [DataMember()] public String Department { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] [DataMember()] public String Description { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] [DataMember()] public String Modifier { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] [DataMember()] public Nullable<DateTime> DateTime { get; set; }
    }

    [EdmEntityTypeAttribute(NamespaceName="BRILELINModel", Name="Parameter")]
    [DataContract(IsReference=true)]
    [Serializable()]
    public class Parameter : EntityObject
    {
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)] [DataMember()] public String EquipmentID { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)] [DataMember()] public String Name { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] [DataMember()] public String Value { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] [DataMember()] public String Description { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] [DataMember()] public String Modifier { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] [DataMember()] public Nullable<DateTime> DateTime { get; set; }
    }

    [EdmEntityTypeAttribute(NamespaceName="BRILELINModel", Name="WorkflowMapping")]
    [DataContract(IsReference=true)]
    [Serializable()]
    public class WorkflowMapping : EntityObject
    {
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)] [DataMember()] public String ModelID { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)] [DataMember()] public String Version { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)] [DataMember()] public String ModuleName { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)] [DataMember()] public String Trigger { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] [DataMember()] public String Workflow { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] [DataMember()] public String Description { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] [DataMember()] public String GemSettingID { get; set; }
    }

    [EdmEntityTypeAttribute(NamespaceName="BRILELINModel", Name="Settings")]
    [DataContract(IsReference=true)]
    [Serializable()]
    public class Settings : EntityObject
    {
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)] [DataMember()] public String Name { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] [DataMember()] public String Value { get; set; }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)] [DataMember()] public String Description { get; set; }
    }
}
