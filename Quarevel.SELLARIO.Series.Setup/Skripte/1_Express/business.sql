USE [###databasename###]

CREATE TABLE [dbo].[tblAssociatedHierarchyType] (
    [GUID] uniqueidentifier NOT NULL PRIMARY KEY,
    [HierarchyGUID] uniqueidentifier NOT NULL,
    [HierarchyType] nvarchar(max) NOT NULL
)

CREATE TABLE [dbo].[tblBusinessHierarchy] (
    [GUID] uniqueidentifier NOT NULL PRIMARY KEY,
    [ParentGUID] uniqueidentifier NULL,
    [BusinessType] nvarchar(max) NOT NULL,
    [Name] nvarchar(max) NOT NULL,
    [Description] nvarchar(max) NULL,
    [PrincipalGUID] uniqueidentifier NOT NULL,
    [SystemGUID] uniqueidentifier NULL,
    [ApplicationGUID] uniqueidentifier NOT NULL,
    [Owner] nvarchar(max) NULL,
    [BusinessJustification] nvarchar(max) NULL,
    [Solutions] nvarchar(max) NULL,
    [MarketSegments] nvarchar(max) NULL,
    [CustomerSegments] nvarchar(max) NULL,
    [ValueProposition] nvarchar(max) NULL,
    [Channels] nvarchar(max) NULL,
    [CustomerRelations] nvarchar(max) NULL,
    [IncomeRevenueStreams] nvarchar(max) NULL,
    [KeyResources] nvarchar(max) NULL,
    [KeyActivitiesProcess] nvarchar(max) NULL,
    [KeyPartnerships] nvarchar(max) NULL,
    [CostStructure] nvarchar(max) NULL,
    [InvestProtection] nvarchar(max) NULL
)
