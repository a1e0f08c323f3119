#!/bin/bash
# Builds the program, its tests and the gamercard stand-in server, serves a fresh data folder,
# and runs the tests one at a time under Xvfb with MONO_IOMAP=all and http_proxy set.
set -e
cd "$(dirname "$0")/.."
PORT=${PORT:-8642}
dotnet build stubs/GamercardServer/GamercardServer.csproj -v q -nologo
dotnet build tests/Tests.csproj -v q -nologo
RUNNER="$(dotnet nuget locals global-packages --list | sed 's/^global-packages: //')/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
export GAMERCARD_DATA="$(mktemp -d)"
mono stubs/GamercardServer/bin/Debug/net48/GamercardServer.exe "$GAMERCARD_DATA" "$PORT" &
trap "kill $!" EXIT
for i in $(seq 50); do (echo > "/dev/tcp/127.0.0.1/$PORT") 2>/dev/null && break; sleep 0.2; done
export MONO_IOMAP=all http_proxy="http://127.0.0.1:$PORT"
xvfb-run -a -s "-screen 0 240x400x24" mono "$RUNNER" tests/bin/Debug/net48/Tests.dll -parallel none -noappdomain | tee /tmp/xunit.$$.log
awk '/Total:/ { gsub(",", ""); print "tests: " $3 - $5 - $7 - $9 " passed, " $5 + $7 " failed, " $9 " skipped" }' /tmp/xunit.$$.log
grep -q "Errors: 0, Failed: 0" /tmp/xunit.$$.log
