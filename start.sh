#!/usr/bin/env bash
# Starts MariaDB if it isn't running, loads the schema, builds the web app and serves it on
# http://127.0.0.1:8080/ until stopped; on exit it stops what it started.
set -e
cd "$(dirname "$0")"
app=$PWD/src/Search_Engine
if ! mysqladmin ping --silent 2>/dev/null; then
    service mariadb start
    db=$(cat /run/mysqld/mysqld.pid)
fi
mysql < "$app/App_Data/Database.sql"
dotnet build "$app" -nologo -v q
trap 'kill $fcgi $web $db 2>/dev/null' EXIT
trap exit INT TERM
fastcgi-mono-server4 /applications=/:"$app" /socket=tcp:127.0.0.1:9000 & fcgi=$!
nginx -p "$app" -c "$PWD/conf/nginx.conf" & web=$!
wait
