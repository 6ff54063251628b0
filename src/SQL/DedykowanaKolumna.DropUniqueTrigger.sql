IF OBJECT_ID(N'[dbo].[TR_@Table_@Column_Unique]', N'TR') IS NOT NULL
    DROP TRIGGER [dbo].[TR_@Table_@Column_Unique];
