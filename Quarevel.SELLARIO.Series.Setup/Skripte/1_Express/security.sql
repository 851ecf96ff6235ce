USE [###databasename###]

CREATE TABLE [dbo].[tblDirectUserPermission] (
    [GUID] uniqueidentifier NOT NULL PRIMARY KEY,
    [UserGUID] uniqueidentifier NOT NULL,
    [PermissionID] int NOT NULL,
    [Permission] nvarchar(max) NOT NULL
)

CREATE TABLE [dbo].[tblGroup] (
    [GUID] uniqueidentifier NOT NULL PRIMARY KEY,
    [GroupName] nvarchar(max) NOT NULL,
    [Description] nvarchar(max) NULL,
    [MandantGUID] uniqueidentifier NOT NULL
)

CREATE TABLE [dbo].[tblLogIns] (
    [GUID] uniqueidentifier NOT NULL PRIMARY KEY,
    [LogInDate] datetime NOT NULL,
    [UserGUID] uniqueidentifier NOT NULL,
    [MandantGUID] uniqueidentifier NOT NULL,
    [SystemGUID] uniqueidentifier NULL,
    [ApplicationGUID] uniqueidentifier NULL,
    [AppConfigGUID] uniqueidentifier NULL
)

CREATE TABLE [dbo].[tblMandant] (
    [GUID] uniqueidentifier NOT NULL PRIMARY KEY,
    [Name] nvarchar(max) NOT NULL,
    [Description] nvarchar(max) NULL,
    [Domain] nvarchar(max) NOT NULL,
    [SecScmdVal] nvarchar(max) NULL
)

CREATE TABLE [dbo].[tblPermission] (
    [GUID] uniqueidentifier NOT NULL PRIMARY KEY,
    [Permission] nvarchar(max) NOT NULL,
    [Description] nvarchar(max) NULL,
    [MandantGUID] uniqueidentifier NOT NULL,
    [PermissionOrder] int NOT NULL
)

CREATE TABLE [dbo].[tblPermission2Level] (
    [PermissionGUID] uniqueidentifier NOT NULL,
    [LevelGUID] uniqueidentifier NOT NULL,
    PRIMARY KEY ([PermissionGUID], [LevelGUID])
)

CREATE TABLE [dbo].[tblPermissionLevel] (
    [GUID] uniqueidentifier NOT NULL PRIMARY KEY,
    [PermissionLevel] nvarchar(max) NOT NULL,
    [Description] nvarchar(max) NULL,
    [MandantGUID] uniqueidentifier NOT NULL
)

CREATE TABLE [dbo].[tblSecurityReference] (
    [GUID] uniqueidentifier NOT NULL PRIMARY KEY,
    [MandantGUID] uniqueidentifier NOT NULL,
    [ReferenceGUID] uniqueidentifier NOT NULL,
    [UserGroupGUID] uniqueidentifier NOT NULL,
    [PermissionLevelGUID] uniqueidentifier NOT NULL
)

CREATE TABLE [dbo].[tblUser] (
    [GUID] uniqueidentifier NOT NULL PRIMARY KEY,
    [Username] nvarchar(max) NOT NULL,
    [Domain] nvarchar(max) NOT NULL,
    [FullName] nvarchar(max) NULL,
    [FirstName] nvarchar(max) NOT NULL,
    [SecondName] nvarchar(max) NULL,
    [LastName] nvarchar(max) NOT NULL,
    [MandantGUID] uniqueidentifier NOT NULL,
    [EMail] nvarchar(max) NOT NULL,
    [IsFarmAdmin] bit NOT NULL,
    [IsActive] bit NOT NULL,
    [Password] nvarchar(max) NULL,
    [SecScmdVal] nvarchar(max) NULL,
    [AboutMe] nvarchar(max) NULL,
    [BusinessHierarchyGUID] uniqueidentifier NULL,
    [Position] nvarchar(max) NULL,
    [Function] nvarchar(max) NULL,
    [BusinessAddress] nvarchar(max) NULL,
    [Phone] nvarchar(max) NULL,
    [Mobile] nvarchar(max) NULL,
    [AccountID] nvarchar(max) NULL,
    [ExpirationDate] datetime NULL,
    [UserImage] varbinary(max) NULL,
    [TitleImage] varbinary(max) NULL
)

CREATE TABLE [dbo].[tblUser2Group] (
    [UserGUID] uniqueidentifier NOT NULL,
    [UserGroupGUID] uniqueidentifier NOT NULL,
    PRIMARY KEY ([UserGUID], [UserGroupGUID])
)
