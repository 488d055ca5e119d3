#!/usr/bin/env bash
# Sets up the PostgreSQL database that stands in for SQL Server: starts the local cluster if it is
# down, creates the role and the database, and loads db/*.sql in name order.
#   db/setup.sh [database] [--nuevo]     --nuevo drops the database first
# The role and password are the ones in the BDConexion connection strings (App.config).
set -euo pipefail
cd "$(dirname "$0")"
DB=liqturnos; NUEVO=
for a in "$@"; do case "$a" in --nuevo) NUEVO=1;; *) DB="$a";; esac; done
ROLE=liqturnos; PASS=liqturnos

if [ "$(id -u)" = 0 ]; then SU="runuser -u postgres --"; else SU="sudo -u postgres"; fi
if ! pg_lsclusters -h | grep -q online; then
  read -r ver name _ < <(pg_lsclusters -h | head -n 1)
  pg_ctlcluster "$ver" "$name" start
fi
for i in $(seq 30); do $SU psql -qtAc 'select 1' >/dev/null 2>&1 && break; sleep 1; done

$SU psql -v ON_ERROR_STOP=1 -q <<SQL
SELECT 'CREATE ROLE $ROLE LOGIN PASSWORD ''$PASS'''
 WHERE NOT EXISTS (SELECT 1 FROM pg_roles WHERE rolname = '$ROLE') \gexec
SELECT 'DROP DATABASE $DB WITH (FORCE)' WHERE '$NUEVO' = '1'
   AND EXISTS (SELECT 1 FROM pg_database WHERE datname = '$DB') \gexec
SELECT 'CREATE DATABASE $DB OWNER $ROLE'
 WHERE NOT EXISTS (SELECT 1 FROM pg_database WHERE datname = '$DB') \gexec
ALTER DATABASE $DB SET datestyle = 'ISO, MDY';
SQL

export PGPASSWORD=$PASS PGOPTIONS="--client-min-messages=warning"
# Views and functions are dropped and created again, so that a changed signature loads over an older one.
psql -h 127.0.0.1 -U $ROLE -d "$DB" -v ON_ERROR_STOP=1 -q -c "
DO \$\$ DECLARE v text; BEGIN
  FOR v IN SELECT viewname FROM pg_views WHERE schemaname = 'public' LOOP EXECUTE 'DROP VIEW IF EXISTS ' || v || ' CASCADE'; END LOOP; END \$\$;
DO \$\$ DECLARE f regprocedure; BEGIN
  FOR f IN SELECT p.oid FROM pg_proc p JOIN pg_namespace n ON n.oid = p.pronamespace
           WHERE n.nspname = 'public' AND p.proowner = (SELECT oid FROM pg_roles WHERE rolname = current_user)
  LOOP EXECUTE 'DROP FUNCTION ' || f; END LOOP; END \$\$;"
for f in *.sql; do
  psql -h 127.0.0.1 -U $ROLE -d "$DB" -v ON_ERROR_STOP=1 -q -f "$f"
done
echo "database $DB ready"
