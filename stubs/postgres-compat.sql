-- Stand-in for what SQL Server gives the program's T-SQL: makes PostgreSQL run it unchanged.
-- Safe to run again.
CREATE SCHEMA IF NOT EXISTS dbo;
DO $$ BEGIN
	EXECUTE format('ALTER DATABASE %I SET search_path = dbo, public', current_database());
END $$;
SET search_path = dbo, public;

-- + joins text, as in 'A' + code
DO $$ BEGIN
	CREATE OPERATOR + (LEFTARG = text, RIGHTARG = text, FUNCTION = textcat);
EXCEPTION WHEN duplicate_function THEN NULL;
END $$;

-- ISNULL(value, replacement)
CREATE OR REPLACE FUNCTION isnull(anycompatible, anycompatible) RETURNS anycompatible
	AS 'SELECT coalesce($1, $2)' LANGUAGE sql IMMUTABLE;
