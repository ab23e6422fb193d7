#!/usr/bin/env bash
set -e
cd "$(dirname "$0")"
site=$PWD/src/Admin_Panel
page=http://127.0.0.1:8080/Admin/User/TicketAccessPermissions_Client
dotnet build src/Admin_Panel
[ "$1" = test ] && rm -f "$site/App_Data/AdminPanel.db"
trap 'kill $(jobs -p) 2>/dev/null' EXIT
fastcgi-mono-server4 /applications=/:"$site" /socket=tcp:127.0.0.1:9000 &
nginx -p "$site/" -c nginx.conf &
[ "$1" = test ] || { echo "Serving $page"; wait; exit; }
for i in $(seq 60); do
  curl -sf -o /dev/null "$page" && break
  sleep 2
done
dotnet test tests/Admin_Panel.Tests
