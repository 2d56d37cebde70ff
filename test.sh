#!/usr/bin/env bash
# Builds everything and runs all tests: starts the stand-ins in stubs/ that the tests need, keeps
# the event log in .eventlog/ and stops the stand-ins after.
set -eu
cd "$(dirname "$0")"
dotnet build Projects.slnx
export MONO_EVENTLOG_TYPE="local:$PWD/.eventlog"
rm -rf .eventlog
mono stubs/bin/Debug/net48/Stubs.exe --geoip 18081 --sql 14330 > stubs/bin/stubs.log 2>&1 &
stubs=$!
trap 'kill $stubs' EXIT
for i in $(seq 100); do grep -q ready stubs/bin/stubs.log && break; sleep 0.1; done
# One test project at a time: CommonMyIpTest and ProgramsTest both write to the DEMOLOG source.
dotnet test Projects.slnx --no-build -m:1
