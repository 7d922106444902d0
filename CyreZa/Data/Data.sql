CREATE TABLE History (
    Title nvarchar(500),
    Url nvarchar(4000),
    Logo image,
    Type int,
    Num int,
    Date nvarchar(50)
);
