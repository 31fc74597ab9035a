#!/usr/bin/env bash
# Builds the program, its stand-ins and the tests, then runs every test under Mono (windows under Xvfb).
set -euo pipefail
cd "$(dirname "$0")"
export LANG=en_US.UTF-8   # the program is written for US dollars, so it runs in a US locale
dotnet build tests/Cyrofen.Tests/Cyrofen.Tests.csproj -nologo -v q
runner="$(find "${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net472" -name xunit.console.exe | head -n 1)"
bash stubs/hosts.sh start
trap 'bash stubs/hosts.sh stop' EXIT
xvfb-run -a -s "-screen 0 1280x1024x24" mono "$runner" tests/Cyrofen.Tests/bin/Debug/net48/Cyrofen.Tests.dll -noshadow -parallel none "$@"
