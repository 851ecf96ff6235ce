USE [###databasename###]

CREATE TABLE [dbo].[tblAppConfigPrincipal] (
    [ApplicationConfigGUID] uniqueidentifier NOT NULL,
    [PrincipalGUID] uniqueidentifier NOT NULL,
    PRIMARY KEY ([ApplicationConfigGUID], [PrincipalGUID])
)

CREATE TABLE [dbo].[tblAppModulFormConfig] (
    [GUID] uniqueidentifier NOT NULL PRIMARY KEY,
    [Title] nvarchar(max) NULL,
    [ApplicationConfigGUID] uniqueidentifier NOT NULL,
    [ModulGUID] uniqueidentifier NOT NULL,
    [FormGUID] uniqueidentifier NOT NULL,
    [PrincipalGUID] uniqueidentifier NOT NULL,
    [ItemsSourceBinding] nvarchar(max) NULL,
    [SelectedItemBinding] nvarchar(max) NULL,
    [PageLayoutValue] nvarchar(max) NULL,
    [ListTypeValue] nvarchar(max) NULL,
    [OrderPosition] int NOT NULL,
    [CustomPageLayoutGUID] uniqueidentifier NULL
)

CREATE TABLE [dbo].[tblApplication] (
    [GUID] uniqueidentifier NOT NULL PRIMARY KEY,
    [Name] nvarchar(max) NOT NULL,
    [Description] nvarchar(max) NULL,
    [OwnerGUID] uniqueidentifier NOT NULL
)

CREATE TABLE [dbo].[tblApplicationConfiguration] (
    [GUID] uniqueidentifier NOT NULL PRIMARY KEY,
    [Name] nvarchar(max) NOT NULL,
    [Description] nvarchar(max) NULL,
    [VersionGUID] uniqueidentifier NOT NULL,
    [ApplicationGUID] uniqueidentifier NOT NULL,
    [OwnerGUID] uniqueidentifier NOT NULL,
    [ReleaseGUID] uniqueidentifier NOT NULL,
    [EditionGUID] uniqueidentifier NOT NULL,
    [SystemGUID] uniqueidentifier NOT NULL,
    [BasedOnGUID] uniqueidentifier NULL,
    [SeriesType] nvarchar(max) NULL,
    [MasterPageType] nvarchar(max) NULL,
    [CustomMasterPage] uniqueidentifier NULL,
    [Audience] nvarchar(max) NULL,
    [CompanySize] nvarchar(max) NULL,
    [IsModulSecurityActive] bit NOT NULL,
    [IsFormSecurityActive] bit NOT NULL,
    [IsItemSecurityActive] bit NOT NULL,
    [IsAutomatedConfiguration] bit NOT NULL
)

CREATE TABLE [dbo].[tblBackup] (
    [GUID] uniqueidentifier NOT NULL PRIMARY KEY,
    [Name] nvarchar(max) NOT NULL,
    [Description] nvarchar(max) NULL,
    [PrincipalGUID] uniqueidentifier NOT NULL,
    [Date] datetime NOT NULL,
    [BackupID] nvarchar(max) NOT NULL
)

CREATE TABLE [dbo].[tblColumn] (
    [GUID] uniqueidentifier NOT NULL PRIMARY KEY,
    [Name] nvarchar(max) NOT NULL,
    [Description] nvarchar(max) NULL,
    [PrincipalGUID] uniqueidentifier NOT NULL,
    [TextBinding] nvarchar(max) NULL,
    [SelectedItemBinding] nvarchar(max) NULL,
    [ItemsSourceBinding] nvarchar(max) NULL,
    [PropertyType] nvarchar(max) NULL,
    [Category] nvarchar(max) NULL,
    [ControlType] nvarchar(max) NULL,
    [InternalColumnName] nvarchar(max) NULL
)

CREATE TABLE [dbo].[tblColumnFormConfig] (
    [GUID] uniqueidentifier NOT NULL PRIMARY KEY,
    [ColumnGUID] uniqueidentifier NOT NULL,
    [FormGUID] uniqueidentifier NOT NULL,
    [AppConfigGUID] uniqueidentifier NOT NULL,
    [PrincipalGUID] uniqueidentifier NOT NULL,
    [PropertyType] nvarchar(max) NOT NULL,
    [ControlType] nvarchar(max) NOT NULL,
    [Category] nvarchar(max) NULL,
    [ItemsSourceGUID] uniqueidentifier NULL,
    [OrderPosition] int NOT NULL,
    [IsItemTemplateVisible] bit NOT NULL
)

CREATE TABLE [dbo].[tblDeployment] (
    [GUID] uniqueidentifier NOT NULL PRIMARY KEY,
    [IP] nvarchar(max) NOT NULL,
    [MachineName] nvarchar(max) NOT NULL,
    [FilePath] nvarchar(max) NOT NULL,
    [Params] nvarchar(max) NULL,
    [AppConfigGUID] uniqueidentifier NOT NULL,
    [UserGUID] uniqueidentifier NOT NULL,
    [PrincipalGUID] uniqueidentifier NOT NULL
)

CREATE TABLE [dbo].[tblEdition] (
    [GUID] uniqueidentifier NOT NULL PRIMARY KEY,
    [Name] nvarchar(max) NOT NULL,
    [Description] nvarchar(max) NULL,
    [PrincipalGUID] uniqueidentifier NOT NULL,
    [Sequence] int NOT NULL
)

CREATE TABLE [dbo].[tblExtensibleReference] (
    [GUID] uniqueidentifier NOT NULL PRIMARY KEY,
    [Title] nvarchar(max) NOT NULL,
    [ExtControlType] nvarchar(max) NOT NULL,
    [PrincipalGUID] uniqueidentifier NOT NULL,
    [ReferenceGUID] uniqueidentifier NOT NULL,
    [ExtensibleObjectGUID] uniqueidentifier NOT NULL,
    [AppConfigGUID] uniqueidentifier NOT NULL,
    [ControlPlace] nvarchar(max) NULL
)

CREATE TABLE [dbo].[tblFarm] (
    [GUID] uniqueidentifier NOT NULL PRIMARY KEY,
    [Name] nvarchar(max) NOT NULL,
    [Description] nvarchar(max) NULL,
    [PrincipalGUID] uniqueidentifier NOT NULL,
    [FarmDBServer] nvarchar(max) NOT NULL,
    [FarmDBName] nvarchar(max) NOT NULL,
    [SecurityDBServer] nvarchar(max) NOT NULL,
    [SecurityDBName] nvarchar(max) NOT NULL,
    [CompanyProxy] nvarchar(max) NULL,
    [SmtpServer] nvarchar(max) NULL,
    [MailUserName] nvarchar(max) NULL,
    [MailPassword] nvarchar(max) NULL,
    [BackupPath] nvarchar(max) NULL
)

CREATE TABLE [dbo].[tblFavorites] (
    [GUID] uniqueidentifier NOT NULL PRIMARY KEY,
    [PrincipalGUID] uniqueidentifier NOT NULL,
    [UserGUID] uniqueidentifier NOT NULL,
    [ReferenceGUID] uniqueidentifier NOT NULL,
    [Name] nvarchar(max) NOT NULL,
    [FavoritesType] nvarchar(max) NOT NULL
)

CREATE TABLE [dbo].[tblForm] (
    [GUID] uniqueidentifier NOT NULL PRIMARY KEY,
    [Name] nvarchar(max) NOT NULL,
    [Description] nvarchar(max) NULL,
    [PrincipalGUID] uniqueidentifier NOT NULL,
    [Sequence] int NOT NULL,
    [Type] nvarchar(max) NOT NULL,
    [DataTemplate] nvarchar(max) NULL,
    [PageLayoutValue] nvarchar(max) NULL,
    [ListTypeValue] nvarchar(max) NULL,
    [DisplayTitle] bit NOT NULL,
    [DisplayDescription] bit NOT NULL,
    [IsMarketplace] bit NOT NULL,
    [MPKey] nvarchar(max) NOT NULL
)

CREATE TABLE [dbo].[tblFormRelated] (
    [FormGUID] uniqueidentifier NOT NULL,
    [RelatedFormGUID] uniqueidentifier NOT NULL,
    [PrincipalGUID] uniqueidentifier NOT NULL,
    [AppConfigGUID] uniqueidentifier NOT NULL,
    PRIMARY KEY ([FormGUID], [RelatedFormGUID], [PrincipalGUID], [AppConfigGUID])
)

CREATE TABLE [dbo].[tblModul] (
    [GUID] uniqueidentifier NOT NULL PRIMARY KEY,
    [Name] nvarchar(max) NOT NULL,
    [Description] nvarchar(max) NULL,
    [PrincipalGUID] uniqueidentifier NOT NULL,
    [ApplicationGUID] uniqueidentifier NOT NULL,
    [Sequence] int NOT NULL,
    [ControlTemplate] nvarchar(max) NULL,
    [ShortName] nvarchar(max) NOT NULL
)

CREATE TABLE [dbo].[tblPredicate] (
    [GUID] uniqueidentifier NOT NULL PRIMARY KEY,
    [Name] nvarchar(max) NOT NULL,
    [Description] nvarchar(max) NULL,
    [PrincipalGUID] uniqueidentifier NOT NULL
)

CREATE TABLE [dbo].[tblPropertyBag] (
    [GUID] uniqueidentifier NOT NULL PRIMARY KEY,
    [Property] nvarchar(max) NOT NULL,
    [Bag] nvarchar(max) NOT NULL
)

CREATE TABLE [dbo].[tblRelease] (
    [GUID] uniqueidentifier NOT NULL PRIMARY KEY,
    [Name] nvarchar(max) NOT NULL,
    [Description] nvarchar(max) NULL,
    [PrincipalGUID] uniqueidentifier NOT NULL,
    [Sequence] int NOT NULL
)

CREATE TABLE [dbo].[tblSystem] (
    [GUID] uniqueidentifier NOT NULL PRIMARY KEY,
    [Name] nvarchar(max) NOT NULL,
    [Description] nvarchar(max) NULL,
    [FarmGUID] uniqueidentifier NOT NULL,
    [PrincipalGUID] uniqueidentifier NOT NULL,
    [SystemTypeGUID] uniqueidentifier NOT NULL,
    [ContentDBServer] nvarchar(max) NOT NULL,
    [ContentDBName] nvarchar(max) NOT NULL,
    [StorageDBServer] nvarchar(max) NOT NULL,
    [StorageDBName] nvarchar(max) NOT NULL,
    [ExtensibleDBServer] nvarchar(max) NOT NULL,
    [ExtensibleDBName] nvarchar(max) NOT NULL,
    [SearchDBServer] nvarchar(max) NOT NULL,
    [SearchDBName] nvarchar(max) NOT NULL
)

CREATE TABLE [dbo].[tblSystemType] (
    [GUID] uniqueidentifier NOT NULL PRIMARY KEY,
    [Name] nvarchar(max) NOT NULL,
    [Description] nvarchar(max) NULL,
    [PrincipalGUID] uniqueidentifier NOT NULL,
    [IsDefault] bit NOT NULL
)

CREATE TABLE [dbo].[tblTaxonomy] (
    [GUID] uniqueidentifier NOT NULL PRIMARY KEY,
    [Name] nvarchar(max) NOT NULL,
    [Description] nvarchar(max) NULL,
    [PrincipalGUID] uniqueidentifier NOT NULL,
    [ParentGUID] uniqueidentifier NULL
)

CREATE TABLE [dbo].[tblVersion] (
    [GUID] uniqueidentifier NOT NULL PRIMARY KEY,
    [Name] nvarchar(max) NOT NULL,
    [Description] nvarchar(max) NULL,
    [PrincipalGUID] uniqueidentifier NOT NULL,
    [Sequence] int NOT NULL
)
