-- The table and stored procedure that ExternalIP.LogFound calls.
CREATE TABLE dbo.ExternalIpFound
(
    ExternalIpFoundID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    IPAddress varchar(15) NOT NULL
);
GO

CREATE PROCEDURE dbo.usp_ExternalIpLogFound
    @IPAddress varchar(15),
    @Identity int OUTPUT
AS
BEGIN
    SET NOCOUNT ON;
    INSERT INTO dbo.ExternalIpFound (IPAddress) VALUES (@IPAddress);
    SET @Identity = SCOPE_IDENTITY();
END
GO
