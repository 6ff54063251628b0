(SELECT TOP 1 att.[Data] FROM [dbo].[Attachments] att
 WHERE @Column LIKE N'selvario://%/%'
   AND CAST(att.[IDAttachment] AS nvarchar(20)) = SUBSTRING(@Column, 12, CHARINDEX(N'/', @Column, 12) - 12)) AS '@Name'
