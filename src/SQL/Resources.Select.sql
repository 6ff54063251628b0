-- Translation of @Word from language @srcLang into @dstLang (language codes are the column names).
SELECT TOP 1 CASE @dstLang
                 WHEN N'PL' THEN [PL]
                 WHEN N'EN' THEN [EN]
                 WHEN N'DE' THEN [DE]
                 WHEN N'CZ' THEN [CZ]
                 WHEN N'RU' THEN [RU]
                 WHEN N'RO' THEN [RO]
                 WHEN N'BG' THEN [BG]
                 WHEN N'NL' THEN [NL]
             END
FROM [dbo].[Resources]
WHERE CASE @srcLang
                 WHEN N'PL' THEN [PL]
                 WHEN N'EN' THEN [EN]
                 WHEN N'DE' THEN [DE]
                 WHEN N'CZ' THEN [CZ]
                 WHEN N'RU' THEN [RU]
                 WHEN N'RO' THEN [RO]
                 WHEN N'BG' THEN [BG]
                 WHEN N'NL' THEN [NL]
      END = @Word
ORDER BY [IDResource]
