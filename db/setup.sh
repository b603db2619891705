#!/usr/bin/env bash
# Starts PostgreSQL on this machine where it isn't running (installing Debian's package where it is
# missing), then creates the database demo_trade afresh from db/schema.sql.
set -euo pipefail
cd "$(dirname "$0")"
if ! command -v pg_lsclusters >/dev/null; then
    apt-get update -qq && DEBIAN_FRONTEND=noninteractive apt-get install -y -qq postgresql >/dev/null
fi
version=$(ls /usr/lib/postgresql | sort -n | tail -n 1)
pg_lsclusters -h | grep -q "^$version main" || pg_createcluster "$version" main >/dev/null
pg_isready -q -h localhost || pg_ctlcluster "$version" main start
until pg_isready -q -h localhost; do sleep 1; done
as_postgres() { runuser -u postgres -- "$@"; }
as_postgres psql -q -c "ALTER USER postgres PASSWORD 'postgres'"
as_postgres dropdb --if-exists demo_trade 2>/dev/null
as_postgres createdb demo_trade
as_postgres psql -q -v ON_ERROR_STOP=1 -d demo_trade < schema.sql
echo "database demo_trade loaded"
