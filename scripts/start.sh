#!/usr/bin/env bash
# Starts the program on 127.0.0.1: PostgreSQL (database ixlelin), fastcgi-mono-server4 serving web/
# on port 9000, and nginx on port 8080 with basic authentication in front of it.
set -euo pipefail
cd "$(dirname "$0")/.."
bash scripts/setup.sh ixlelin
export DOTNET_NOLOGO=1 DOTNET_CLI_TELEMETRY_OPTOUT=1
dotnet build src -v quiet -nologo
mkdir -p run
password=${IXLELIN_ADMIN_PASSWORD:-admin}
printf 'admin:%s\n' "$(openssl passwd -apr1 "$password")" > run/htpasswd
[ -f run/nginx.pid ] && nginx -p "$PWD/" -c deploy/nginx.conf -s stop 2>/dev/null || true
pkill -f "fastcgi-mono-server4.exe /applications=/:$PWD/web" || true
sleep 1
nohup fastcgi-mono-server4 /applications=/:"$PWD/web" /socket=tcp:127.0.0.1:9000 > run/fastcgi.log 2>&1 &
nginx -p "$PWD/" -c deploy/nginx.conf
echo "UID02107A: http://127.0.0.1:8080/UID02107A.aspx"
echo "Sign in as admin, password $password (set IXLELIN_ADMIN_PASSWORD to choose another)."
