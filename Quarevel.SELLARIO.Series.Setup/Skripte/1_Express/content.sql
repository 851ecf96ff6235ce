USE [###databasename###]

CREATE TABLE [dbo].[tblDynamicContent] (
    [GUID] uniqueidentifier NOT NULL PRIMARY KEY,
    [PrincipalGUID] uniqueidentifier NOT NULL,
    [ContentTypeGUID] uniqueidentifier NOT NULL,
    [AppConfigGUID] uniqueidentifier NOT NULL,
    [Title] nvarchar(max) NOT NULL,
    [Description] nvarchar(max) NULL,
    [Status] int NOT NULL,
    [CreatedBy] uniqueidentifier NOT NULL,
    [CreatedAt] datetime NOT NULL,
    [ModifiedBy] uniqueidentifier NOT NULL,
    [ModifiedAt] datetime NOT NULL,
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
    [Prop15] nvarchar(max) NULL,
    [Prop16] nvarchar(max) NULL,
    [Prop17] nvarchar(max) NULL,
    [Prop18] nvarchar(max) NULL,
    [Prop19] nvarchar(max) NULL,
    [Prop20] nvarchar(max) NULL,
    [Prop21] nvarchar(max) NULL,
    [Prop22] nvarchar(max) NULL,
    [Prop23] nvarchar(max) NULL,
    [Prop24] nvarchar(max) NULL,
    [Prop25] nvarchar(max) NULL
)

CREATE TABLE [dbo].[tblReferences] (
    [LeftGUID] uniqueidentifier NOT NULL,
    [RightGUID] uniqueidentifier NOT NULL,
    [RelatedContentTypeGUID] uniqueidentifier NOT NULL,
    [PredicateGUID] uniqueidentifier NULL,
    PRIMARY KEY ([LeftGUID], [RightGUID], [RelatedContentTypeGUID])
)

CREATE TABLE [dbo].[tblTaxonomyReference] (
    [ContentGUID] uniqueidentifier NOT NULL,
    [TaxonomyGUID] uniqueidentifier NOT NULL,
    [Name] nvarchar(max) NOT NULL,
    [TableGUID] uniqueidentifier NOT NULL,
    PRIMARY KEY ([ContentGUID], [TaxonomyGUID], [TableGUID])
)
