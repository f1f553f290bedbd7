#!/bin/bash
# Starts the program on http://127.0.0.1:8080/ (fresh database); Ctrl-C stops it.
set -e
cd "$(dirname "$0")/.."
bash scripts/install.sh
bash scripts/build.sh
trap 'bash scripts/web.sh stop; bash scripts/db.sh stop' EXIT
bash scripts/db.sh start
bash scripts/web.sh start
echo "serving http://127.0.0.1:8080/ (user admin, password admin); Ctrl-C stops"
while sleep 3600; do :; done
