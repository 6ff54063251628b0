DELETE FROM [dbo].[PaymentRelations] WHERE [IDCashDocument] = @ID;
DELETE FROM [dbo].[DocumentRelations] WHERE ([ID1] = @ID AND [IDType1] = @TypeID) OR ([ID2] = @ID AND [IDType2] = @TypeID);
DELETE FROM [dbo].[CashDocuments] WHERE [IDCashDocument] = @ID
