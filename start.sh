#!/usr/bin/env bash
# Builds the program and the stand-ins, starts the web API stand-in in the background on
# 127.0.0.1:8801 with a copy of its sample data, points the accounting stand-in at a copy of its
# sample company file (both copies kept in run/), and starts the program, under xvfb-run when
# there is no display. The web API stand-in stops when the program ends.
set -e
cd "$(dirname "$0")"
dotnet build src/SelteTia.csproj
dotnet build stubs/WebApi
mkdir -p run
[ -f run/data.json ] || cp stubs/WebApi/sample-data.json run/data.json
[ -f run/company.xml ] || cp stubs/QBXMLRP2/sample-company.xml run/company.xml
mono stubs/WebApi/bin/Debug/net48/WebApi.exe 8801 run/data.json > run/webapi.log 2>&1 &
trap "kill $! 2>/dev/null" EXIT
export QBXMLRP2_COMPANY_FILE="$PWD/run/company.xml" MONO_IOMAP=all LANG=en_US.UTF-8
if [ -n "$DISPLAY" ]; then
    mono src/bin/Debug/net48/SelteTia.exe
else
    xvfb-run -a -s "-screen 0 1280x900x24" mono src/bin/Debug/net48/SelteTia.exe
fi
