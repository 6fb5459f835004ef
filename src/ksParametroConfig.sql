CREATE TABLE dbo.ksParametroConfig (
    parametroId int NOT NULL PRIMARY KEY,
    parametroKey varchar(100) NOT NULL,
    parametroValue varchar(1000) NULL
);
