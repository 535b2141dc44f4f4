#!/usr/bin/env bash
# Starts the game's Parse server (npm parse-server, pinned by package-lock.json) on Debian's
# PostgreSQL, both bound to 127.0.0.1, and loads the AdsConfiguration rows of ads.json.
# Does nothing when the server already answers. Settings: see the README.
set -euo pipefail
cd "$(dirname "$0")"
port=${PARSE_PORT:-1337}; pgport=${PARSE_PG_PORT:-5433}; data=${PARSE_PG_DATA:-/tmp/sniper-parse-pg}
url=http://127.0.0.1:$port/parse; app=${PARSE_APPLICATION_ID:-sniper}; key=${PARSE_MASTER_KEY:-sniper-master-key}
curl -sf "$url/health" >/dev/null && exit 0
pg=$(ls -d /usr/lib/postgresql/*/bin 2>/dev/null | tail -n 1)
if [ -z "$pg" ]; then
	apt-get update -qq && apt-get install -y -qq postgresql >/dev/null
	pg=$(ls -d /usr/lib/postgresql/*/bin | tail -n 1)
fi
[ -d node_modules ] || npm ci --no-audit --no-fund --loglevel=error
as_pg() { runuser -u postgres -- "$@"; }
if [ ! -f "$data/PG_VERSION" ]; then
	mkdir -p "$data" && chown postgres "$data"
	as_pg "$pg/initdb" -D "$data" -A trust -U postgres >/dev/null
fi
as_pg "$pg/pg_ctl" -D "$data" status >/dev/null ||
	as_pg "$pg/pg_ctl" -D "$data" -w -l "$data/log" -o "-p $pgport -k /tmp -c listen_addresses=127.0.0.1" start >/dev/null
as_pg "$pg/psql" -q -h 127.0.0.1 -p "$pgport" -c "DROP DATABASE IF EXISTS parse" -c "CREATE DATABASE parse"
nohup node_modules/.bin/parse-server --appId "$app" --masterKey "$key" --host 127.0.0.1 --port "$port" \
	--databaseURI "postgres://postgres@127.0.0.1:$pgport/parse" --mountPath /parse >/tmp/sniper-parse.log 2>&1 &
for _ in $(seq 60); do curl -sf "$url/health" >/dev/null && break; sleep 1; done
node -e 'for (const row of require("./ads.json")) console.log(JSON.stringify(row))' | while read -r row; do
	curl -sf -X POST -H "X-Parse-Application-Id: $app" -H "X-Parse-Master-Key: $key" \
		-H "Content-Type: application/json" --data "$row" "$url/classes/AdsConfiguration" >/dev/null
done
echo "Parse server at $url"
