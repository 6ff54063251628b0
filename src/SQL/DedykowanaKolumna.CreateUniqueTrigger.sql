CREATE TRIGGER [dbo].[TR_@Table_@Column_Unique] ON [dbo].[@Table] AFTER INSERT, UPDATE
AS
BEGIN
    SET NOCOUNT ON;
    IF EXISTS (SELECT 1 FROM inserted i
               JOIN [dbo].[@Table] t ON t.[@Column] = i.[@Column] AND t.[@IDColumn] <> i.[@IDColumn]
                   AND (t.[@WhColumn] = i.[@WhColumn] OR (t.[@WhColumn] IS NULL AND i.[@WhColumn] IS NULL))
               WHERE i.[@Column] IS NOT NULL AND CAST(i.[@Column] AS nvarchar(max)) <> N'')
    BEGIN
        RAISERROR(N'Wartość kolumny "@Name" musi być unikalna w magazynie.', 16, 1);
        ROLLBACK TRANSACTION;
    END
END
