#!/usr/bin/env bash
# Starts the stand-ins (see README): PostgreSQL for the hospital's Oracle database on 127.0.0.1:1521,
# with App.config's database, user and password (his/his/his) and src/schema.sql loaded where its
# tables are missing, and stubs/his_service.py for the HIS platform's SOAP service on 127.0.0.1:55722.
# Running it again leaves what already runs alone.
set -euo pipefail
here=$(cd "$(dirname "$0")" && pwd)
data=${BPS_PGDATA:-/var/tmp/bookingplatform-pg}
bin=$(ls -d /usr/lib/postgresql/*/bin | sort -V | tail -n 1)

if ! "$bin/pg_isready" -q -h 127.0.0.1 -p 1521; then
  mkdir -p "$data" && chown postgres "$data"
  [ -f "$data/PG_VERSION" ] || su postgres -c "$bin/initdb -D $data -A trust -U postgres" >/dev/null
  su postgres -c "$bin/pg_ctl -D $data -o '-p 1521 -k $data -c listen_addresses=127.0.0.1' -l $data/log -w start" >/dev/null
fi
psql="psql -q -h 127.0.0.1 -p 1521 -v ON_ERROR_STOP=1"
if [ -z "$($psql -U postgres -d postgres -tAc "select 1 from pg_roles where rolname='his'")" ]; then
  $psql -U postgres -d postgres -c "create user his password 'his'" -c "create database his owner his"
fi
if [ "$($psql -U his -d his -tAc "select to_regclass('zy_dfsadt') is null")" = t ]; then
  $psql -U his -d his -f "$here/../src/schema.sql"
fi

if ! (exec 3<>/dev/tcp/127.0.0.1/55722) 2>/dev/null; then
  nohup python3 "$here/his_service.py" 55722 >/var/tmp/bookingplatform-his.log 2>&1 &
  for _ in $(seq 50); do (exec 3<>/dev/tcp/127.0.0.1/55722) 2>/dev/null && break; sleep 0.1; done
fi
echo "stand-ins up: PostgreSQL 127.0.0.1:1521 (his), HIS SOAP http://localhost:55722/HISBookingPlatformService.asmx"
