#!/bin/sh
# Makes the dispatch database on this machine's PostgreSQL (started): login moap with password moap, database moap
# owned by it, and the CCP_GRAPH tables (ccp_graph.sql). Run as root; rerunning it changes nothing.
set -e
cd "$(dirname "$0")"
pg() { runuser -u postgres -- psql -q -v ON_ERROR_STOP=1 "$@"; }
pg -c "do \$\$ begin if not exists (select from pg_roles where rolname = 'moap') then create role moap login password 'moap'; end if; end \$\$;"
[ "$(pg -tAc "select 1 from pg_database where datname = 'moap'")" = 1 ] || runuser -u postgres -- createdb -O moap moap
pg -d moap -c "set client_min_messages = warning" -c "set role moap" -f - < ccp_graph.sql
