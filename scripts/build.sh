#!/bin/bash
# Builds the site's assembly and the stand-ins into src/bin/.
set -e
cd "$(dirname "$0")/.."
dotnet build crm.csproj -nologo -v q -clp:ErrorsOnly
