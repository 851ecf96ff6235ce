USE [###databasename###]

CREATE TABLE [dbo].[tblSearch] (
    [GUID] uniqueidentifier NOT NULL PRIMARY KEY,
    [PrincipalGUID] uniqueidentifier NOT NULL,
    [ContentTypeGUID] uniqueidentifier NOT NULL,
    [AppConfigGUID] uniqueidentifier NOT NULL,
    [Title] nvarchar(max) NOT NULL,
    [Description] nvarchar(max) NULL,
    [CreatedBy] uniqueidentifier NOT NULL,
    [CreatedAt] datetime NOT NULL,
    [ModifiedBy] uniqueidentifier NOT NULL,
    [ModifiedAt] datetime NOT NULL
)

CREATE TABLE [dbo].[tblSearchTaxonomy] (
    [GUID] uniqueidentifier NOT NULL PRIMARY KEY,
    [SearchGUID] uniqueidentifier NOT NULL,
    [TaxonomyGUID] uniqueidentifier NOT NULL,
    [Name] nvarchar(max) NOT NULL,
    [TableGUID] uniqueidentifier NOT NULL
)
