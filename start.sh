#!/usr/bin/env bash
# Builds ElleDex, starts the SQL Server stand-in (stubs/SqlServer) on 127.0.0.1 and runs the
# program under Mono. Settings: ELLEDEX_SQL_PORT (1433), ELLEDEX_SQL_DATA (~/.elledex-sql),
# ELLEDEX_SA_PASSWORD (sa). Arguments are handed to the program.
set -euo pipefail
cd "$(dirname "$0")"
dotnet build ElleDex.sln -nologo -v quiet
mkdir -p "${ELLEDEX_SQL_DATA:-$HOME/.elledex-sql}"
dotnet stubs/SqlServer/bin/Debug/net10.0/SqlServerStandIn.dll --port "${ELLEDEX_SQL_PORT:-1433}" \
  --data "${ELLEDEX_SQL_DATA:-$HOME/.elledex-sql}" --password "${ELLEDEX_SA_PASSWORD:-sa}" > stand-in.log 2>&1 &
server=$!
trap 'kill $server 2>/dev/null' EXIT
until grep -q listening stand-in.log; do kill -0 $server; sleep 0.2; done
cd src/bin/Debug/net48
# The program's restart (Application.Restart) starts it again and ends this process; the new one
# keeps the pipe to cat open, so the stand-in is stopped only when it ends too.
FONTCONFIG_FILE="$OLDPWD/fonts.conf" MONO_IOMAP=all mono ElleDex.exe "$@" | cat
