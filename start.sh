#!/bin/bash
# Starts a till program: bash start.sh pos (the point of sale) | bash start.sh orders (advance/credit/combo orders).
# Runs from the repo root, where the connection string "Data Source=pos.db" puts the local database: creates
# pos.db from 002_PointOfSales/local_schema.sql when missing, writes the till's outlet_deatils row from the
# environment (defaults: the sample outlet on the head office stand-in, stubs/headoffice), makes this machine the
# primary till in the program's .exe.config, and runs the program with mono. See README.md.
set -euo pipefail
cd "$(dirname "$0")"
case "${1:-}" in
    pos) EXE=002_PointOfSales/bin/Debug/net48/PointOfSales.exe ;;
    orders) EXE=001_AdvanceCreditOrder/bin/Debug/net48/Advance_Credit_Order.exe ;;
    *) echo "usage: bash start.sh pos|orders" >&2; exit 2 ;;
esac
[ -f pos.db ] || sqlite3 pos.db < 002_PointOfSales/local_schema.sql
python3 - pos.db "${POS_OUTLET_ID:-1}" "${POS_BRANCH:-Jayanagar}" "${POS_SERVER_DB:-pos_headoffice}" \
    "${POS_SERVER_USER:-pos}" "${POS_SERVER_PASSWORD:-pos_pass}" "${POS_SERVER_HOST:-127.0.0.1}" <<'PY'
import sqlite3, sys
db = sqlite3.connect(sys.argv[1])
db.execute("delete from outlet_deatils where outId != ?", (sys.argv[2],))
db.execute("insert into outlet_deatils (outId, branch, server_db, server_user, server_password, server_port)"
           " values (?, ?, ?, ?, ?, ?) on conflict(outId) do update set branch = excluded.branch,"
           " server_db = excluded.server_db, server_user = excluded.server_user,"
           " server_password = excluded.server_password, server_port = excluded.server_port", sys.argv[2:8])
db.commit()
PY
[ -f "$EXE" ] || dotnet build PointOfSales.slnx
if [ ! -f "$EXE" ]; then
    echo "start.sh: $EXE did not build (see dotnet build's errors above)" >&2
    exit 1
fi
sed -i "s|<add key=\"primary_system\" value=\"[^\"]*\" />|<add key=\"primary_system\" value=\"$(hostname)\" />|" "$EXE.config"
export MONO_IOMAP=all
# The till's regional setting: an Indian outlet, dates dd-MM-yyyy (the order forms parse them so).
export LANG=en_IN.UTF-8
exec mono "$EXE"
