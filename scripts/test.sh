#!/bin/bash
# Builds, starts PostgreSQL, the SQL Server stand-in and the site with a fresh database, runs the tests, stops all.
set -e
cd "$(dirname "$0")/.."
bash scripts/install.sh
bash scripts/build.sh
trap 'bash scripts/web.sh stop; bash scripts/db.sh stop' EXIT
bash scripts/db.sh start
bash scripts/web.sh start
PY=python3
python3 -c "import pytest" 2>/dev/null || PY=/usr/bin/python3  # else Debian's python3-pytest
$PY -m pytest -q -p no:cacheprovider tests
