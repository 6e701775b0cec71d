#!/usr/bin/env bash
# Starts the local services that the tests and the example use, installing what is missing:
#   PostgreSQL   127.0.0.1:54329  private cluster in .services/pg, role and database portal,
#                                 schema CysaRio.CoreLogic/sql/portal.sql (re)loaded
#   SQL Server   127.0.0.1:14330  the TDS stand-in from stubs/SqlServer, forwarding to PostgreSQL
#   Azurite      127.0.0.1:10000  blob storage emulator
# A service whose port is already open is left as it is. State and logs go to .services/.
# Usage: scripts/services.sh [start|stop]
set -euo pipefail

ROOT="$(cd "$(dirname "${BASH_SOURCE[0]}")/.." && pwd)"
STATE="$ROOT/.services"
PG_PORT=54329
TDS_PORT=14330
BLOB_PORT=10000
SCHEMA="$ROOT/CysaRio.CoreLogic/sql/portal.sql"
AZURITE_VERSION=3.35.0

fail() { echo "services.sh: $*" >&2; exit 1; }
port_open() { (exec 3<>"/dev/tcp/127.0.0.1/$1") 2>/dev/null; }
wait_port() {
    for _ in $(seq 1 90); do
        port_open "$1" && return 0
        sleep 1
    done
    fail "$2 did not open 127.0.0.1:$1 (log: $3)"
}
# PostgreSQL refuses to run as root: as root, its server commands run as the postgres user.
as_pg() { if [ "$(id -u)" = 0 ]; then (cd / && runuser -u postgres -- "$@"); else "$@"; fi; }
pg_bin() { ls -d /usr/lib/postgresql/*/bin 2>/dev/null | sort -V | tail -n 1; }
psql_portal() { PGOPTIONS="-c client_min_messages=warning" "$(pg_bin)/psql" -X -q -v ON_ERROR_STOP=1 -h 127.0.0.1 -p "$PG_PORT" "$@"; }

# The cluster lives in .services/pg unless the postgres user cannot reach that folder (a checkout
# under /root, say); then it goes to a folder under /var/tmp named after the checkout.
pg_data() {
    mkdir -p "$STATE"
    if [ "$(id -u)" != 0 ] || as_pg test -x "$STATE"; then
        echo "$STATE/pg"
    else
        echo "/var/tmp/cysario-pg-$(echo "$ROOT" | md5sum | cut -c1-12)"
    fi
}

stop_pid() {
    local file="$STATE/$1.pid"
    if [ -f "$file" ] && kill -0 "$(cat "$file")" 2>/dev/null; then
        kill "$(cat "$file")"
        echo "stopped $1"
    fi
    rm -f "$file"
}

start_postgres() {
    if [ -z "$(ls /usr/lib/postgresql/*/bin/initdb 2>/dev/null)" ]; then
        echo "installing postgresql"
        apt-get update -q && DEBIAN_FRONTEND=noninteractive apt-get install -y -q postgresql \
            || fail "could not install postgresql"
    fi
    local bin data
    bin="$(pg_bin)"
    data="$(pg_data)"
    if ! port_open "$PG_PORT"; then
        if [ ! -f "$data/PG_VERSION" ]; then
            if [ "$(id -u)" = 0 ]; then install -d -o postgres -g postgres -m 700 "$data"; else install -d -m 700 "$data"; fi
            as_pg "$bin/initdb" -D "$data" -A trust -U postgres -E UTF8 >/dev/null || fail "initdb failed in $data"
            cat >>"$data/postgresql.conf" <<EOF
listen_addresses = '127.0.0.1'
port = $PG_PORT
unix_socket_directories = '$data'
EOF
        fi
        as_pg "$bin/pg_ctl" -D "$data" -l "$data/server.log" -w start >/dev/null \
            || fail "PostgreSQL did not start (log: $data/server.log)"
        echo "PostgreSQL started on 127.0.0.1:$PG_PORT ($data)"
    fi
    if [ "$(psql_portal -U postgres -d postgres -tAc "SELECT 1 FROM pg_roles WHERE rolname = 'portal'")" != 1 ]; then
        psql_portal -U postgres -d postgres -c "CREATE ROLE portal LOGIN" || fail "could not create role portal"
    fi
    if [ "$(psql_portal -U postgres -d postgres -tAc "SELECT 1 FROM pg_database WHERE datname = 'portal'")" != 1 ]; then
        psql_portal -U postgres -d postgres -c "CREATE DATABASE portal OWNER portal" || fail "could not create database portal"
    fi
    if [ -f "$SCHEMA" ]; then
        psql_portal -U portal -d portal -c "DROP SCHEMA IF EXISTS portal CASCADE" -f "$SCHEMA" >/dev/null \
            || fail "loading $SCHEMA failed"
        echo "schema loaded from ${SCHEMA#"$ROOT"/}"
    fi
}

start_standin() {
    port_open "$TDS_PORT" && return 0
    command -v dotnet >/dev/null || fail "dotnet is not installed"
    dotnet build -c Release "$ROOT/stubs/SqlServer" -o "$STATE/sqlserver-bin" -nologo -v q >"$STATE/sqlserver-build.log" 2>&1 \
        || fail "building stubs/SqlServer failed (log: $STATE/sqlserver-build.log)"
    nohup dotnet "$STATE/sqlserver-bin/SqlServerStandIn.dll" "$TDS_PORT" \
        </dev/null >"$STATE/sqlserver.log" 2>&1 &
    echo $! >"$STATE/sqlserver.pid"
    wait_port "$TDS_PORT" "the SQL Server stand-in" "$STATE/sqlserver.log"
    echo "SQL Server stand-in started on 127.0.0.1:$TDS_PORT"
}

start_azurite() {
    port_open "$BLOB_PORT" && return 0
    local azurite="$STATE/azurite/node_modules/.bin/azurite-blob"
    if [ ! -x "$azurite" ]; then
        if ! command -v npm >/dev/null; then
            apt-get update -q && DEBIAN_FRONTEND=noninteractive apt-get install -y -q nodejs npm \
                || fail "could not install nodejs and npm"
        fi
        npm install --prefix "$STATE/azurite" --no-audit --no-fund "azurite@$AZURITE_VERSION" >"$STATE/azurite-install.log" 2>&1 \
            || fail "npm install azurite@$AZURITE_VERSION failed (log: $STATE/azurite-install.log)"
    fi
    mkdir -p "$STATE/azurite-data"
    nohup "$azurite" --silent --skipApiVersionCheck --loose --location "$STATE/azurite-data" \
        --blobHost 127.0.0.1 --blobPort "$BLOB_PORT" </dev/null >"$STATE/azurite.log" 2>&1 &
    echo $! >"$STATE/azurite.pid"
    wait_port "$BLOB_PORT" "Azurite" "$STATE/azurite.log"
    echo "Azurite started on 127.0.0.1:$BLOB_PORT"
}

case "${1:-start}" in
    start)
        mkdir -p "$STATE"
        start_postgres
        start_standin
        start_azurite
        ;;
    stop)
        stop_pid sqlserver
        stop_pid azurite
        data="$(pg_data)"
        if [ -f "$data/postmaster.pid" ]; then
            as_pg "$(pg_bin)/pg_ctl" -D "$data" -m fast -w stop >/dev/null && echo "stopped PostgreSQL"
        fi
        ;;
    *)
        fail "usage: $0 [start|stop]"
        ;;
esac
