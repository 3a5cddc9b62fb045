#!/bin/bash
# Installs what the program needs from Debian's packages, starts PostgreSQL and creates the
# database. Safe to run again.
set -e
cd "$(dirname "$0")"
if ! dpkg -s mono-complete xvfb xauth postgresql >/dev/null 2>&1; then
	apt-get update
	DEBIAN_FRONTEND=noninteractive apt-get install -y mono-complete xvfb xauth postgresql
fi
pg_ctlcluster "$(ls /etc/postgresql)" main start 2>/dev/null || true
psql_admin() { su postgres -c "psql -v ON_ERROR_STOP=1 -qtA $*"; }
until su postgres -c "pg_isready -q"; do sleep 1; done
[ "$(psql_admin "-c \"SELECT 1 FROM pg_roles WHERE rolname = 'zalrato'\"")" = 1 ] ||
	psql_admin "-c \"CREATE ROLE zalrato LOGIN PASSWORD 'zalrato'\""
[ "$(psql_admin "-c \"SELECT 1 FROM pg_database WHERE datname = 'zalrato'\"")" = 1 ] ||
	psql_admin "-c \"CREATE DATABASE zalrato OWNER zalrato\""
export PGPASSWORD=zalrato PGOPTIONS="-c client_min_messages=warning"
psql -h localhost -U zalrato -d zalrato -v ON_ERROR_STOP=1 -q -f stubs/postgres-compat.sql -f src/schema.sql
