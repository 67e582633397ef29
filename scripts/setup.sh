#!/usr/bin/env bash
# Installs what the program needs (Debian packages), starts PostgreSQL, and creates the role
# ixlelin and each database named as argument, with db/schema.sql, where it is missing.
set -euo pipefail
cd "$(dirname "$0")/.."
export DOTNET_NOLOGO=1 DOTNET_CLI_TELEMETRY_OPTOUT=1
missing=""
for package in mono-devel mono-fastcgi-server4 nginx postgresql openssl; do
	dpkg -s "$package" >/dev/null 2>&1 || missing="$missing $package"
done
if [ -n "$missing" ]; then
	apt-get update -qq
	DEBIAN_FRONTEND=noninteractive apt-get install -y -qq $missing >/dev/null
fi
cluster=$(ls /etc/postgresql | sort -V | tail -n 1)
pg_lsclusters -h | grep -q "^$cluster main .* online" || pg_ctlcluster "$cluster" main start
admin_sql() { runuser -u postgres -- psql -qtAc "$1"; }
[ "$(admin_sql "SELECT 1 FROM pg_roles WHERE rolname='ixlelin'")" = 1 ] || admin_sql "CREATE ROLE ixlelin LOGIN PASSWORD 'ixlelin'"
for db in "$@"; do
	if [ "$(admin_sql "SELECT 1 FROM pg_database WHERE datname='$db'")" != 1 ]; then
		runuser -u postgres -- createdb -O ixlelin "$db"
		PGPASSWORD=ixlelin PGOPTIONS='-c client_min_messages=warning' psql -h 127.0.0.1 -U ixlelin -d "$db" -q -v ON_ERROR_STOP=1 -f db/schema.sql
	fi
done
