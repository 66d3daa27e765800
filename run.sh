#!/usr/bin/env bash
# ./run.sh starts MariaDB, s3rver (the stand-in for Amazon S3) and the site on http://127.0.0.1:8080/;
# ./run.sh test runs the tests against them, then stops what it started.
set -e
cd "$(dirname "$0")"
trap 'kill $pids 2>/dev/null' EXIT
pgrep -x mariadbd >/dev/null || { service mariadb start; pids=$(cat /run/mysqld/mysqld.pid); }
mysql < db/schema.sql
mkdir -p run/s3
(cd stubs && npm install --no-audit --no-fund --silent)
stubs/node_modules/.bin/s3rver -s -d run/s3 -a 127.0.0.1 --configure-bucket anexos & pids="$pids $!"
dotnet build src
fastcgi-mono-server4 /applications=/:$PWD/src /socket=tcp:127.0.0.1:9000 & pids="$pids $!"
nginx -p "$PWD" -c nginx.conf & pids="$pids $!"
until curl -sfo /dev/null 127.0.0.1:8080/AbrirMesVigente.aspx; do sleep 1; done
if [ "$1" = test ]; then dotnet test tests; else wait; fi
