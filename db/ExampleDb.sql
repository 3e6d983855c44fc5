-- ExampleDb: the table of imported asset-purchase requests, and the procedure that
-- ExcelDataItemCollection.ExecuteImport calls with the XML of ExcelDataItemCollection.GetXmlContract.
-- Run it on a SQL Server with: sqlcmd -S <server> -U <login> -i db/ExampleDb.sql
CREATE DATABASE ExampleDb;
GO
USE ExampleDb;
GO
CREATE TABLE dbo.AssetPurchaseRequest (
    Id int IDENTITY(1, 1) PRIMARY KEY,
    RequisitionDepartment nvarchar(100) NULL,
    PreBuyingTime date NULL,
    OverallCategory nvarchar(100) NULL,
    DetailsCategory nvarchar(100) NULL,
    Name nvarchar(200) NULL,
    Model nvarchar(200) NULL,
    [Count] int NULL,
    Unit nvarchar(20) NULL,
    Price decimal(18, 2) NULL,
    TotalAmount decimal(18, 2) NULL,
    PreDisposal nvarchar(200) NULL,
    ReasonOfBuyNewOne nvarchar(max) NULL
);
GO
-- One row per ac:dataItem; a value flagged False (the report's flagged cells) is stored as NULL.
CREATE PROCEDURE dbo.sp_ImportDataFromXlsDataSource @xDataContract xml
AS
BEGIN
    SET NOCOUNT ON;
    WITH XMLNAMESPACES ('urn:ZalviVan' AS ac)
    INSERT INTO dbo.AssetPurchaseRequest (RequisitionDepartment, PreBuyingTime, OverallCategory, DetailsCategory,
        Name, Model, [Count], Unit, Price, TotalAmount, PreDisposal, ReasonOfBuyNewOne)
    SELECT
        CASE WHEN d.value('ac:requisitionDepartment[1]/@isvalid', 'nvarchar(5)') <> 'False' THEN d.value('ac:requisitionDepartment[1]', 'nvarchar(100)') END,
        CASE WHEN d.value('ac:preBuyingTime[1]/@isvalid', 'nvarchar(5)') <> 'False' THEN d.value('ac:preBuyingTime[1]', 'date') END,
        CASE WHEN d.value('ac:category[1]/@overallIsValid', 'nvarchar(5)') <> 'False' THEN d.value('ac:category[1]/@overall', 'nvarchar(100)') END,
        CASE WHEN d.value('ac:category[1]/@detailsIsValid', 'nvarchar(5)') <> 'False' THEN d.value('ac:category[1]/@detials', 'nvarchar(100)') END,
        CASE WHEN d.value('ac:assetName[1]/@isvalid', 'nvarchar(5)') <> 'False' THEN d.value('ac:assetName[1]', 'nvarchar(200)') END,
        CASE WHEN d.value('ac:model[1]/@isvalid', 'nvarchar(5)') <> 'False' THEN d.value('ac:model[1]', 'nvarchar(200)') END,
        CASE WHEN d.value('ac:count[1]/@isvalid', 'nvarchar(5)') <> 'False' THEN d.value('ac:count[1]', 'int') END,
        CASE WHEN d.value('ac:unit[1]/@isvalid', 'nvarchar(5)') <> 'False' THEN d.value('ac:unit[1]', 'nvarchar(20)') END,
        CASE WHEN d.value('ac:amount[1]/@priceisvalid', 'nvarchar(5)') <> 'False' THEN d.value('ac:amount[1]/@price', 'decimal(18, 2)') END,
        CASE WHEN d.value('ac:amount[1]/@totalisvalid', 'nvarchar(5)') <> 'False' THEN d.value('ac:amount[1]/@total', 'decimal(18, 2)') END,
        CASE WHEN d.value('ac:disposalMethod[1]/@isvalid', 'nvarchar(5)') <> 'False' THEN d.value('ac:disposalMethod[1]', 'nvarchar(200)') END,
        CASE WHEN d.value('ac:reasonOfBuyNewOne[1]/@isvalid', 'nvarchar(5)') <> 'False' THEN d.value('ac:reasonOfBuyNewOne[1]', 'nvarchar(max)') END
    FROM @xDataContract.nodes('/ac:dataItemCollection/ac:dataItem') AS t(d);
END
GO
