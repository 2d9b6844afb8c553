-- Run by SQLDataManager.CreateDB as one batch after CREATE DATABASE; {0} is the database name.
-- One table per DBNAME entry, with the columns the Model classes read and write.
USE [{0}];

CREATE TABLE [dbo].[DriverInfo] (
    [ModelID]        NVARCHAR(100) NOT NULL,
    [Version]        NVARCHAR(100) NOT NULL,
    [DriverFileName] NVARCHAR(255) NOT NULL,
    [ParameterInfo]  NVARCHAR(MAX) NULL,
    [Description]    NVARCHAR(MAX) NULL,
    CONSTRAINT [PK_DriverInfo] PRIMARY KEY CLUSTERED ([ModelID], [Version], [DriverFileName])
);

CREATE TABLE [dbo].[DriverParameter] (
    [EquipmentID]    NVARCHAR(100) NOT NULL,
    [DriverName]     NVARCHAR(100) NOT NULL,
    [DriverFileName] NVARCHAR(255) NULL,
    [Name]           NVARCHAR(100) NOT NULL,
    [Value]          NVARCHAR(MAX) NULL,
    [Description]    NVARCHAR(MAX) NULL,
    [DateTime]       DATETIME2 NOT NULL DEFAULT (GETDATE()),
    [Modifier]       NVARCHAR(100) NULL,
    [GemSettingID]   NVARCHAR(100) NULL,
    CONSTRAINT [PK_DriverParameter] PRIMARY KEY CLUSTERED ([EquipmentID], [DriverName], [Name])
);

CREATE TABLE [dbo].[Equipment] (
    [EquipmentID]    NVARCHAR(100) NOT NULL,
    [Line]           NVARCHAR(100) NULL,
    [ModelID]        NVARCHAR(100) NULL,
    [Version]        NVARCHAR(100) NULL,
    [CusLibVersion]  NVARCHAR(100) NULL,
    [ServerName]     NVARCHAR(100) NULL,
    [ServerIP]       NVARCHAR(100) NULL,
    [LogPath]        NVARCHAR(255) NULL,
    [LogStyle]       NVARCHAR(100) NULL,
    [LogBackupDays]  INT NOT NULL DEFAULT (0),
    [Description]    NVARCHAR(MAX) NULL,
    [DateTime]       DATETIME2 NOT NULL DEFAULT (GETDATE()),
    [Modifier]       NVARCHAR(100) NULL,
    [RunningVersion] NVARCHAR(100) NULL,
    [OriginServerIP] NVARCHAR(100) NULL,
    CONSTRAINT [PK_Equipment] PRIMARY KEY CLUSTERED ([EquipmentID])
);

CREATE TABLE [dbo].[EquipmentModel] (
    [ModelID]     NVARCHAR(100) NOT NULL,
    [Maker]       NVARCHAR(100) NULL,
    [Model]       NVARCHAR(100) NULL,
    [Picture]     VARBINARY(MAX) NULL,
    [Description] NVARCHAR(MAX) NULL,
    [DateTime]    DATETIME2 NULL,
    [Modifier]    NVARCHAR(100) NULL,
    CONSTRAINT [PK_EquipmentModel] PRIMARY KEY CLUSTERED ([ModelID])
);

CREATE TABLE [dbo].[EquipmentModelDetails] (
    [ModelID]     NVARCHAR(100) NOT NULL,
    [Version]     NVARCHAR(100) NOT NULL,
    [Description] NVARCHAR(MAX) NULL,
    [Modifier]    NVARCHAR(100) NULL,
    [LockState]   NVARCHAR(100) NULL,
    [DateTime]    DATETIME2 NULL,
    CONSTRAINT [PK_EquipmentModelDetails] PRIMARY KEY CLUSTERED ([ModelID], [Version])
);

CREATE TABLE [dbo].[FileInfo] (
    [ModelID]        NVARCHAR(100) NOT NULL,
    [Version]        NVARCHAR(100) NOT NULL,
    [FileName]       NVARCHAR(255) NOT NULL,
    [FileType]       NVARCHAR(100) NULL,
    [ConfigFileName] NVARCHAR(255) NULL,
    [Description]    NVARCHAR(MAX) NULL,
    CONSTRAINT [PK_FileInfo] PRIMARY KEY CLUSTERED ([ModelID], [Version], [FileName])
);

CREATE TABLE [dbo].[GEMParameter] (
    [ModelID]      NVARCHAR(100) NOT NULL,
    [GemSettingID] NVARCHAR(100) NOT NULL,
    [GEMObject]    VARBINARY(MAX) NOT NULL,
    [DateTime]     DATETIME2 NOT NULL DEFAULT (GETDATE()),
    [Modifier]     NVARCHAR(100) NULL,
    [Description]  NVARCHAR(MAX) NULL,
    CONSTRAINT [PK_GEMParameter] PRIMARY KEY CLUSTERED ([ModelID], [GemSettingID])
);

CREATE TABLE [dbo].[ModelParameter] (
    [ModelID]     NVARCHAR(100) NOT NULL,
    [Name]        NVARCHAR(100) NOT NULL,
    [Value]       NVARCHAR(MAX) NULL,
    [Description] NVARCHAR(MAX) NULL,
    [Modifier]    NVARCHAR(100) NULL,
    [DateTime]    DATETIME2 NOT NULL DEFAULT (GETDATE()),
    CONSTRAINT [PK_ModelParameter] PRIMARY KEY CLUSTERED ([ModelID], [Name])
);

CREATE TABLE [dbo].[Parameter] (
    [EquipmentID] NVARCHAR(100) NOT NULL,
    [Name]        NVARCHAR(100) NOT NULL,
    [Value]       NVARCHAR(MAX) NULL,
    [Description] NVARCHAR(MAX) NULL,
    [Modifier]    NVARCHAR(100) NULL,
    [DateTime]    DATETIME2 NOT NULL DEFAULT (GETDATE()),
    CONSTRAINT [PK_Parameter] PRIMARY KEY CLUSTERED ([EquipmentID], [Name])
);

CREATE TABLE [dbo].[Settings] (
    [Name]        NVARCHAR(100) NOT NULL,
    [Value]       NVARCHAR(MAX) NULL,
    [Description] NVARCHAR(MAX) NULL,
    CONSTRAINT [PK_Settings] PRIMARY KEY CLUSTERED ([Name])
);

CREATE TABLE [dbo].[User] (
    [ID]          NVARCHAR(100) NOT NULL,
    [Name]        NVARCHAR(100) NULL,
    [Password]    NVARCHAR(255) NULL,
    [UserGroup]   NVARCHAR(100) NULL,
    [Email]       NVARCHAR(255) NULL,
    [Phone]       NVARCHAR(100) NULL,
    [Department]  NVARCHAR(100) NULL,
    [Description] NVARCHAR(MAX) NULL,
    [Modifier]    NVARCHAR(100) NULL,
    [DateTime]    DATETIME2 NOT NULL DEFAULT (GETDATE()),
    CONSTRAINT [PK_User] PRIMARY KEY CLUSTERED ([ID])
);

CREATE TABLE [dbo].[WorkflowMapping] (
    [ModelID]      NVARCHAR(100) NOT NULL,
    [Version]      NVARCHAR(100) NOT NULL,
    [ModuleName]   NVARCHAR(100) NOT NULL,
    [Trigger]      NVARCHAR(100) NOT NULL,
    [Workflow]     NVARCHAR(255) NULL,
    [Description]  NVARCHAR(MAX) NULL,
    [GemSettingID] NVARCHAR(100) NULL,
    CONSTRAINT [PK_WorkflowMapping] PRIMARY KEY CLUSTERED ([ModelID], [Version], [ModuleName], [Trigger])
);

CREATE TABLE [dbo].[AgentServerInfo] (
    [AgentID]          NVARCHAR(100) NOT NULL,
    [AgentName]        NVARCHAR(100) NULL,
    [OriginTargetID]   NVARCHAR(100) NULL,
    [TargetID]         NVARCHAR(100) NULL,
    [FailoverServerID] NVARCHAR(100) NULL,
    [FailoverUse]      BIT NOT NULL DEFAULT (0),
    [OriginIP]         NVARCHAR(100) NULL,
    [State]            DATETIME2 NOT NULL DEFAULT (GETDATE()),
    CONSTRAINT [PK_AgentServerInfo] PRIMARY KEY CLUSTERED ([AgentID])
);
