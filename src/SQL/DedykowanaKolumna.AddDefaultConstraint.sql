ALTER TABLE [dbo].[@Table] ADD CONSTRAINT [DF_@Table_@Column] DEFAULT (@DefaultValue) FOR [@Column];
