#!/usr/bin/env bash
# The start: the score server stand-in on 127.0.0.1, then the host pointed at it with WWW_SERVER.
set -e
cd "$(dirname "$0")"
port=${PORT:-8765}
dotnet build stubs/ScoreServer -nologo -v q > /dev/null
dotnet stubs/ScoreServer/bin/Debug/net10.0/ScoreServer.dll "$port" > /dev/null &
server=$!
trap 'kill $server 2> /dev/null' EXIT
until (echo > "/dev/tcp/127.0.0.1/$port") 2> /dev/null; do sleep 0.2; done
WWW_SERVER=http://127.0.0.1:$port dotnet run --project host
