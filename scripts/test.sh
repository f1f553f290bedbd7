#!/bin/bash
# Builds, starts PostgreSQL, the SQL Server stand-in and the site with a fresh database, runs the tests, stops all.
set -e
cd "$(dirname "$0")/.."
bash scripts/install.sh
bash scripts/build.sh
trap 'bash scripts/web.sh stop; bash scripts/db.sh stop' EXIT
bash scripts/db.sh start
bash scripts/web.sh start
python3 -m pytest -q -p no:cacheprovider tests
