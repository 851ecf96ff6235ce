USE [###databasename###]

CREATE TABLE [dbo].[tblNotice] (
    [GUID] uniqueidentifier NOT NULL PRIMARY KEY,
    [No] nvarchar(max) NULL,
    [Name] nvarchar(max) NOT NULL,
    [Description] nvarchar(max) NULL,
    [PrincipalGUID] uniqueidentifier NOT NULL,
    [UserGUID] uniqueidentifier NOT NULL
)

CREATE TABLE [dbo].[tblOrganizerItem] (
    [GUID] uniqueidentifier NOT NULL PRIMARY KEY,
    [Title] nvarchar(max) NOT NULL,
    [Description] nvarchar(max) NULL,
    [PrincipalGUID] uniqueidentifier NOT NULL,
    [OwnerGUID] uniqueidentifier NOT NULL,
    [ReceiverGUID] uniqueidentifier NULL,
    [ItemType] nvarchar(max) NOT NULL,
    [Prop1] nvarchar(max) NULL,
    [Prop2] nvarchar(max) NULL,
    [Prop3] nvarchar(max) NULL,
    [Prop4] nvarchar(max) NULL,
    [Prop5] nvarchar(max) NULL,
    [Prop6] nvarchar(max) NULL,
    [Prop7] nvarchar(max) NULL,
    [Prop8] nvarchar(max) NULL,
    [Prop9] nvarchar(max) NULL,
    [Prop10] nvarchar(max) NULL,
    [Prop11] nvarchar(max) NULL,
    [Prop12] nvarchar(max) NULL,
    [Prop13] nvarchar(max) NULL,
    [Prop14] nvarchar(max) NULL,
    [Prop15] nvarchar(max) NULL
)

CREATE TABLE [dbo].[tblTask] (
    [GUID] uniqueidentifier NOT NULL PRIMARY KEY,
    [No] nvarchar(max) NULL,
    [Name] nvarchar(max) NOT NULL,
    [Description] nvarchar(max) NULL,
    [PrincipalGUID] uniqueidentifier NOT NULL,
    [UserGUID] uniqueidentifier NOT NULL,
    [Priority] nvarchar(max) NULL,
    [Progress] int NULL
)
