#!/bin/bash
# Starts the program: the database first, then the main window (under Xvfb where there is no display).
set -e
cd "$(dirname "$0")"
bash setup.sh
dotnet build -nologo -v q src/ZalraTo.csproj
if [ -n "$DISPLAY" ]; then exec mono src/bin/Debug/net48/ZalraTo.exe; fi
exec xvfb-run -a -s "-screen 0 1280x900x24" mono src/bin/Debug/net48/ZalraTo.exe
