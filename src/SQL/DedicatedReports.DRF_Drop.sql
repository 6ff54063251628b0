-- Drops a dedicated report's SQL function (@Fun) when it exists, before it is created anew or the report
-- is deleted.
IF OBJECT_ID(N'[dbo].[@Fun]') IS NOT NULL
    DROP FUNCTION [dbo].[@Fun];
