USE [###databasename###]

CREATE TABLE [dbo].[tblBusinessProcess] (
    [GUID] uniqueidentifier NOT NULL PRIMARY KEY,
    [Name] nvarchar(max) NOT NULL,
    [Description] nvarchar(max) NULL,
    [PrincipalGUID] uniqueidentifier NOT NULL,
    [ApplicationGUID] uniqueidentifier NOT NULL,
    [SystemGUID] uniqueidentifier NULL,
    [ParentGUID] uniqueidentifier NULL,
    [BusinessHierarchyGUID] uniqueidentifier NULL,
    [ExpectedResult] nvarchar(max) NULL,
    [PreConditions] nvarchar(max) NULL,
    [PostConditions] nvarchar(max) NULL
)

CREATE TABLE [dbo].[tblConnection] (
    [GUID] uniqueidentifier NOT NULL PRIMARY KEY,
    [PreStepGUID] uniqueidentifier NOT NULL,
    [PostStepGUID] uniqueidentifier NOT NULL,
    [ProcessGUID] uniqueidentifier NOT NULL,
    [PrincipalGUID] uniqueidentifier NOT NULL,
    [RoleGUID] uniqueidentifier NULL,
    [SourceTop] int NOT NULL,
    [SourceLeft] int NOT NULL,
    [SinkTop] int NOT NULL,
    [SinkLeft] int NOT NULL,
    [SourcePos] nvarchar(max) NOT NULL,
    [SinkPos] nvarchar(max) NOT NULL
)

CREATE TABLE [dbo].[tblProcessInstance] (
    [GUID] uniqueidentifier NOT NULL PRIMARY KEY,
    [ProcessGUID] uniqueidentifier NOT NULL,
    [Name] nvarchar(max) NOT NULL,
    [Description] nvarchar(max) NULL,
    [PrincipalGUID] uniqueidentifier NOT NULL,
    [UserGUID] uniqueidentifier NOT NULL,
    [StartPoint] datetime NOT NULL,
    [EndPoint] datetime NULL,
    [IsDone] bit NULL
)

CREATE TABLE [dbo].[tblProcessInstanceStep] (
    [GUID] uniqueidentifier NOT NULL PRIMARY KEY,
    [InstanceGUID] uniqueidentifier NOT NULL,
    [StepGUID] uniqueidentifier NOT NULL,
    [IsDone] bit NULL,
    [DoneDate] datetime NULL
)

CREATE TABLE [dbo].[tblProcessLogging] (
    [GUID] uniqueidentifier NOT NULL PRIMARY KEY,
    [PrincipalGUID] uniqueidentifier NOT NULL,
    [UserGUID] uniqueidentifier NOT NULL,
    [LogDate] datetime NOT NULL,
    [SystemGUID] uniqueidentifier NULL,
    [ApplicationGUID] uniqueidentifier NULL,
    [Frequency] int NOT NULL,
    [Form1GUID] uniqueidentifier NOT NULL,
    [Form2GUID] uniqueidentifier NOT NULL,
    [Form3GUID] uniqueidentifier NOT NULL,
    [Form4GUID] uniqueidentifier NULL,
    [Form5GUID] uniqueidentifier NULL,
    [Form6GUID] uniqueidentifier NULL,
    [Form7GUID] uniqueidentifier NULL,
    [Form8GUID] uniqueidentifier NULL,
    [Form9GUID] uniqueidentifier NULL,
    [Form10GUID] uniqueidentifier NULL
)

CREATE TABLE [dbo].[tblRole] (
    [GUID] uniqueidentifier NOT NULL PRIMARY KEY,
    [Name] nvarchar(max) NOT NULL,
    [Description] nvarchar(max) NULL,
    [PrincipalGUID] uniqueidentifier NOT NULL,
    [ProcessGUID] uniqueidentifier NOT NULL,
    [Left] int NOT NULL,
    [Top] int NOT NULL,
    [Width] int NOT NULL,
    [Height] int NOT NULL
)

CREATE TABLE [dbo].[tblStep] (
    [GUID] uniqueidentifier NOT NULL PRIMARY KEY,
    [Name] nvarchar(max) NOT NULL,
    [Description] nvarchar(max) NULL,
    [PrincipalGUID] uniqueidentifier NOT NULL,
    [ProcessGUID] uniqueidentifier NOT NULL,
    [RoleGUID] uniqueidentifier NULL,
    [FormGUID] uniqueidentifier NULL,
    [ParentStepGUID] uniqueidentifier NULL,
    [Left] int NOT NULL,
    [Top] int NOT NULL,
    [Width] int NOT NULL,
    [Height] int NOT NULL,
    [ItemTypeValue] nvarchar(max) NULL,
    [Pos] int NOT NULL,
    [Decision] bit NULL,
    [Condition] nvarchar(max) NULL,
    [TruePart] nvarchar(max) NULL,
    [FalsePart] nvarchar(max) NULL,
    [Role] nvarchar(max) NULL,
    [PreCondition] nvarchar(max) NULL,
    [PostCondition] nvarchar(max) NULL,
    [ExpResult] nvarchar(max) NULL,
    [MinDuration] nvarchar(max) NULL,
    [MaxDuration] nvarchar(max) NULL,
    [AverageDuration] nvarchar(max) NULL
)
