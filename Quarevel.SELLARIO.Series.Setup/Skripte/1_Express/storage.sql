USE [###databasename###]

CREATE TABLE [dbo].[tblFile] (
    [GUID] uniqueidentifier NOT NULL PRIMARY KEY,
    [PrincipalGUID] uniqueidentifier NOT NULL,
    [ReferenceGUID] uniqueidentifier NOT NULL,
    [UserGUID] uniqueidentifier NOT NULL,
    [Name] nvarchar(max) NOT NULL,
    [Description] nvarchar(max) NULL,
    [FileName] nvarchar(max) NOT NULL,
    [FileExtension] nvarchar(max) NULL,
    [FileType] nvarchar(max) NULL,
    [Filter] nvarchar(max) NULL,
    [OriginalFullFileName] nvarchar(max) NULL,
    [FileData] varbinary(max) NULL,
    [CreatedAt] datetime NOT NULL,
    [Prop1] nvarchar(max) NULL,
    [Prop2] nvarchar(max) NULL,
    [Prop3] nvarchar(max) NULL,
    [Prop4] nvarchar(max) NULL,
    [Prop5] nvarchar(max) NULL,
    [Prop6] nvarchar(max) NULL
)
