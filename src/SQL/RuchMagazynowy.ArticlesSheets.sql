SELECT m.[IDRuchuMagazynowego], m.[NrDokumentu]
FROM [dbo].[RuchMagazynowy] m
WHERE m.[IDRodzajuRuchuMagazynowego] = 7 AND m.[IDMagazynu] = @IDMagazynu
  AND (@LimitYears = 0 OR YEAR(m.[Data]) IN (@Years))
  AND (@ShowUserDocsOnly = 0 OR m.[IDUzytkownika] = @_UserID)
ORDER BY m.[Data] DESC, m.[IDRuchuMagazynowego] DESC
