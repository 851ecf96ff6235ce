USE [###databasename###]

CREATE TABLE [dbo].[tblDllBinary] (
    [GUID] uniqueidentifier NOT NULL PRIMARY KEY,
    [PrincipalGUID] uniqueidentifier NOT NULL,
    [FileName] nvarchar(max) NULL,
    [ByteArr] varbinary(max) NULL
)

CREATE TABLE [dbo].[tblExtensibleArtifacts] (
    [GUID] uniqueidentifier NOT NULL PRIMARY KEY,
    [Name] nvarchar(max) NOT NULL,
    [Description] nvarchar(max) NULL,
    [PrincipalGUID] uniqueidentifier NOT NULL,
    [DLLReference] uniqueidentifier NULL,
    [Namespace] nvarchar(max) NULL,
    [Class] nvarchar(max) NULL,
    [Method] nvarchar(max) NULL,
    [Type] nvarchar(max) NULL,
    [Category] nvarchar(max) NULL,
    [Version] nvarchar(max) NULL,
    [FileDate] datetime NULL,
    [IsActive] bit NOT NULL,
    [IsMarketplace] bit NOT NULL,
    [MPKey] nvarchar(max) NULL
)

CREATE TABLE [dbo].[tblFirmwareUpdate] (
    [GUID] uniqueidentifier NOT NULL PRIMARY KEY,
    [Version] nvarchar(max) NULL,
    [Date] datetime NOT NULL,
    [UpdateType] nvarchar(max) NULL,
    [Binary] varbinary(max) NULL
)

CREATE TABLE [dbo].[tblMarketplaceFeature] (
    [GUID] uniqueidentifier NOT NULL PRIMARY KEY,
    [Name] nvarchar(max) NOT NULL,
    [Description] nvarchar(max) NULL,
    [PrincipalGUID] uniqueidentifier NOT NULL,
    [DeveloperGUID] uniqueidentifier NOT NULL,
    [UserGUID] uniqueidentifier NOT NULL,
    [SolutionGUID] uniqueidentifier NOT NULL,
    [CustomizationType] uniqueidentifier NOT NULL
)

CREATE TABLE [dbo].[tblSolutionImage] (
    [GUID] uniqueidentifier NOT NULL PRIMARY KEY,
    [SolutionGUID] uniqueidentifier NOT NULL,
    [Url] nvarchar(max) NOT NULL
)

CREATE TABLE [dbo].[tblTemplates] (
    [GUID] uniqueidentifier NOT NULL PRIMARY KEY,
    [Name] nvarchar(max) NOT NULL,
    [Description] nvarchar(max) NULL,
    [PrincipalGUID] uniqueidentifier NOT NULL,
    [TemplateType] nvarchar(max) NULL,
    [XAML] nvarchar(max) NULL,
    [ResourceKey] nvarchar(max) NULL,
    [IsMarketplace] bit NOT NULL,
    [MPKey] nvarchar(max) NULL
)
