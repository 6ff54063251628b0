UPDATE [dbo].[PefMessages] SET [IsConsumed] = 1 WHERE [IDPefMessage] = @ID
