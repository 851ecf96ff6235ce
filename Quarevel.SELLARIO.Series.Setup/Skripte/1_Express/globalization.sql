USE [###databasename###]

CREATE TABLE [dbo].[tblLabel] (
    [GUID] uniqueidentifier NOT NULL PRIMARY KEY,
    [LabelID] nvarchar(max) NOT NULL,
    [Language] nvarchar(max) NOT NULL,
    [Label] nvarchar(max) NOT NULL
)
