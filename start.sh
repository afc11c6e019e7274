#!/usr/bin/env bash
# Starts the back end on 127.0.0.1: builds if needed, lays the site out in run/site (markup,
# Web.config, bin/), starts the SQL Server stand-in with database/*.sql, then Debian's
# fastcgi-mono-server4 (which also hosts the outside-service stand-ins under /stubs/) behind nginx.
# Ctrl-C stops them all; so does `./start.sh stop`.
# Usage: ./start.sh [--port 8080] [--sql-port 14330] [--run DIR]   (DIR holds the laid-out site, data and logs; default run/)
set -euo pipefail
cd "$(dirname "$0")"
root=$(pwd)
run="$root/run"
[ "${1:-}" = "stop" ] && [ -n "${2:-}" ] && run=$2
port=8080
sqlport=14330
if [ "${1:-}" = "stop" ]; then
  for f in "$run"/*.pid; do [ -f "$f" ] && kill "$(cat "$f")" 2>/dev/null || true; rm -f "$f"; done
  exit 0
fi
while [ $# -gt 0 ]; do
  case "$1" in
    --port) port=$2; shift 2 ;;
    --sql-port) sqlport=$2; shift 2 ;;
    --run) run=$2; shift 2 ;;
    *) echo "unknown option $1" >&2; exit 2 ;;
  esac
done
fcgiport=$((port + 1000))
export MONO_IOMAP=all

if [ ! -f AllaVex/bin/Debug/net48/AllaVex.dll ] || [ ! -f stubs/SqlServer/bin/Debug/net48/SqlServerStandIn.exe ] || [ ! -f stubs/OutsideServices/bin/Debug/net48/OutsideServices.dll ] \
   || [ -n "$(find */src stubs -name '*.cs' -newer AllaVex/bin/Debug/net48/AllaVex.dll 2>/dev/null | head -1)" ]; then
  for p in AllaVex/AllaVex.csproj stubs/SqlServer/SqlServerStandIn.csproj stubs/OutsideServices/OutsideServices.csproj; do
    dotnet build "$p" -v q -nologo >/dev/null
  done
fi

rm -rf "$run/site" "$run/data" "$run/nginx"
mkdir -p "$run/site/bin" "$run/site/stubs" "$run/site/App_Data/stubs/smspanel" "$run/site/Log" "$run/data" "$run/nginx"
cp AllaVex/*.asmx AllaVex/*.aspx AllaVex/*.ashx "$run/site/"
cp stubs/OutsideServices/site/*.asmx "$run/site/stubs/"
cp AllaVex/bin/Debug/net48/*.dll stubs/OutsideServices/bin/Debug/net48/OutsideServices.dll "$run/site/bin/"
sed -e "s/127.0.0.1,14330/127.0.0.1,$sqlport/g" -e "s/127.0.0.1:8080/127.0.0.1:$port/g" \
    -e "s|value=\"App_Data/stubs\"|value=\"$run/site/App_Data/stubs\"|" AllaVex/Web.config > "$run/site/Web.config"
touch "$run/site/App_Data/stubs/smspanel/accounts.txt" "$run/site/App_Data/stubs/smspanel/outbox.txt"

cleanup() { "$root/start.sh" stop "$run"; }
trap cleanup EXIT INT TERM

mono stubs/SqlServer/bin/Debug/net48/SqlServerStandIn.exe --port "$sqlport" --user sa --password 'StandIn#1' \
  --scripts "$root/database" --data "$run/data" > "$run/sqlserver.log" 2>&1 &
echo $! > "$run/sqlserver.pid"

fastcgi-mono-server4 /applications=/:"$run/site" /socket=tcp:127.0.0.1:$fcgiport > "$run/fastcgi.log" 2>&1 &
echo $! > "$run/fastcgi.pid"

cat > "$run/nginx/nginx.conf" <<CONF
worker_processes 1;
pid $run/nginx/nginx.pid;
error_log $run/nginx/error.log;
events { worker_connections 64; }
http {
  access_log $run/nginx/access.log;
  client_body_temp_path $run/nginx/body;
  fastcgi_temp_path $run/nginx/fastcgi;
  proxy_temp_path $run/nginx/proxy;
  uwsgi_temp_path $run/nginx/uwsgi;
  scgi_temp_path $run/nginx/scgi;
  server {
    listen 127.0.0.1:$port;
    root $run/site;
    location / {
      include /etc/nginx/fastcgi_params;
      fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
      fastcgi_param PATH_INFO "";
      fastcgi_pass 127.0.0.1:$fcgiport;
    }
  }
}
CONF
nginx -c "$run/nginx/nginx.conf" -g 'daemon off;' &
echo $! > "$run/nginx.pid"

up=
for i in $(seq 1 120); do
  if curl -sf -o /dev/null "http://127.0.0.1:$port/Service.asmx" 2>/dev/null; then up=1; break; fi
  sleep 1
done
if [ -z "$up" ]; then echo "Service.asmx did not answer; see the logs in $run/ (sqlserver.log, fastcgi.log, nginx/error.log)." >&2; exit 1; fi
echo "Back end on http://127.0.0.1:$port/ (SQL Server stand-in on 127.0.0.1,$sqlport). Ctrl-C stops it."
wait
