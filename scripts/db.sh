#!/usr/bin/env bash
# Stand-in for SQL Server: starts and stops the database side of the CRM.
#   scripts/db.sh start   builds stubs/SqlServer if needed, starts PostgreSQL (as the postgres user, on
#                         127.0.0.1:54329), recreates database crm, starts the TDS stand-in on 127.0.0.1:1433
#                         and loads db/schema.sql and db/seed.sql through it
#   scripts/db.sh stop    stops the stand-in and PostgreSQL
set -euo pipefail

ROOT="$(cd "$(dirname "${BASH_SOURCE[0]}")/.." && pwd)"
RUN="$ROOT/run"
BIN="$RUN/sqlserver"
DLL="$BIN/SqlServer.dll"
PIDFILE="$RUN/sqlserver.pid"
LOG="$RUN/sqlserver.log"
PGDATA="${CRM_PGDATA:-/tmp/crm-pgdata}"
PGPORT=54329
TDSPORT=1433
PGCONN="Host=127.0.0.1;Port=$PGPORT;Username=postgres;Database=crm;Pooling=false"
PGBIN="$(ls -d /usr/lib/postgresql/*/bin 2>/dev/null | sort -V | tail -n 1)"

die() { echo "db.sh: $*" >&2; exit 1; }

# Runs a command as the postgres OS user (directly when not root).
as_pg() {
    if [ "$(id -u)" = 0 ]; then runuser -u postgres -- "$@"; else "$@"; fi
}

psql_pg() { PGOPTIONS="-c client_min_messages=warning" as_pg "$PGBIN/psql" -X -q -h 127.0.0.1 -p "$PGPORT" -U postgres -v ON_ERROR_STOP=1 "$@"; }

stop_standin() {
    if [ -f "$PIDFILE" ]; then
        local pid
        pid="$(cat "$PIDFILE")"
        if kill -0 "$pid" 2>/dev/null; then
            kill "$pid"
            for _ in $(seq 50); do kill -0 "$pid" 2>/dev/null || break; sleep 0.1; done
        fi
        rm -f "$PIDFILE"
    fi
}

build() {
    local src="$ROOT/stubs/SqlServer"
    if [ ! -f "$DLL" ] || [ -n "$(find "$src" -maxdepth 1 \( -name '*.cs' -o -name '*.csproj' \) -newer "$DLL")" ]; then
        mkdir -p "$BIN"
        dotnet build -c Release "$src" -o "$BIN" -nologo -v q >"$RUN/sqlserver-build.log" 2>&1 \
            || { cat "$RUN/sqlserver-build.log" >&2; die "building the SQL Server stand-in failed"; }
        touch "$DLL"
    fi
}

start_pg() {
    [ -n "$PGBIN" ] || die "PostgreSQL is not installed (/usr/lib/postgresql/*/bin)"
    if [ ! -f "$PGDATA/PG_VERSION" ]; then
        mkdir -p "$PGDATA"
        [ "$(id -u)" = 0 ] && chown postgres: "$PGDATA"
        chmod 700 "$PGDATA"
        as_pg "$PGBIN/initdb" -D "$PGDATA" -A trust -U postgres -E UTF8 --locale=C.UTF-8 >"$RUN/initdb.log" 2>&1 \
            || { cat "$RUN/initdb.log" >&2; die "initdb failed"; }
    fi
    if ! as_pg "$PGBIN/pg_ctl" -D "$PGDATA" status >/dev/null 2>&1; then
        as_pg "$PGBIN/pg_ctl" -D "$PGDATA" -l "$PGDATA/server.log" -w -t 30 \
            -o "-p $PGPORT -c enable_hashagg=off -c listen_addresses=127.0.0.1 -c unix_socket_directories=$PGDATA" start >/dev/null \
            || { tail -n 20 "$PGDATA/server.log" >&2; die "PostgreSQL did not start"; }
    fi
}

start() {
    mkdir -p "$RUN"
    build
    stop_standin
    start_pg
    psql_pg -d postgres -c "drop database if exists crm with (force)" -c "create database crm" \
        || die "could not recreate database crm"
    if (exec 3<>"/dev/tcp/127.0.0.1/$TDSPORT") 2>/dev/null; then die "127.0.0.1:$TDSPORT is already in use"; fi
    nohup dotnet "$DLL" serve --port "$TDSPORT" --pg "$PGCONN" >"$LOG" 2>&1 &
    echo $! >"$PIDFILE"
    local up=""
    for _ in $(seq 100); do
        kill -0 "$(cat "$PIDFILE")" 2>/dev/null || break
        if (exec 3<>"/dev/tcp/127.0.0.1/$TDSPORT") 2>/dev/null; then up=1; break; fi
        sleep 0.2
    done
    [ -n "$up" ] || { cat "$LOG" >&2; die "the SQL Server stand-in did not come up on 127.0.0.1:$TDSPORT"; }
    local files=()
    for f in "$ROOT/db/schema.sql" "$ROOT/db/seed.sql"; do [ -f "$f" ] && files+=("$f"); done
    if [ ${#files[@]} -gt 0 ]; then
        dotnet "$DLL" load --pg "$PGCONN" "${files[@]}" || die "loading ${files[*]} failed"
    fi
}

stop() {
    stop_standin
    if [ -n "$PGBIN" ] && [ -f "$PGDATA/PG_VERSION" ] && as_pg "$PGBIN/pg_ctl" -D "$PGDATA" status >/dev/null 2>&1; then
        as_pg "$PGBIN/pg_ctl" -D "$PGDATA" -m fast -w stop >/dev/null || die "PostgreSQL did not stop"
    fi
}

case "${1:-}" in
    start) start ;;
    stop) stop ;;
    *) echo "usage: $0 start|stop" >&2; exit 2 ;;
esac
