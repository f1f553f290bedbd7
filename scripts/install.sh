#!/bin/bash
# Installs what the site needs and this machine lacks (Debian packages).
set -e
need=""
command -v mono >/dev/null || need="$need mono-complete"
command -v fastcgi-mono-server4 >/dev/null || need="$need mono-fastcgi-server4"
command -v nginx >/dev/null || [ -x /usr/sbin/nginx ] || need="$need nginx"
ls /usr/lib/postgresql/*/bin/initdb >/dev/null 2>&1 || need="$need postgresql"
[ -f /usr/lib/mono/4.5/System.Web.dll ] || need="$need mono-complete"
python3 -c "import pytest" 2>/dev/null || /usr/bin/python3 -c "import pytest" 2>/dev/null || need="$need python3-pytest"
if [ -n "$need" ]; then
    apt-get update -qq
    DEBIAN_FRONTEND=noninteractive apt-get install -y -qq $need >/dev/null
fi
command -v dotnet >/dev/null || { echo "the .NET SDK (dotnet) is missing" >&2; exit 1; }
