#!/bin/bash
# Starts the program with the gamercard stand-in server serving stubs/data (or the folder named
# by GAMERCARD_DATA) as the proxy of the gamercard hosts. Without a display it runs under Xvfb.
set -e
cd "$(dirname "$0")"
PORT=${PORT:-8642}
dotnet build stubs/GamercardServer/GamercardServer.csproj -v q -nologo
dotnet build GamercardViewer.csproj -v q -nologo
mono stubs/GamercardServer/bin/Debug/net48/GamercardServer.exe "${GAMERCARD_DATA:-stubs/data}" "$PORT" &
trap "kill $!" EXIT
export MONO_IOMAP=all http_proxy="http://127.0.0.1:$PORT"
if [ -z "$DISPLAY" ]; then
	xvfb-run -a -s "-screen 0 240x400x24" mono bin/Debug/net48/GamercardViewer.exe
else
	mono bin/Debug/net48/GamercardViewer.exe
fi
