#!/usr/bin/env bash
# Builds everything and runs all tests under Mono. Needs a display (DISPLAY set, e.g. Xvfb).
set -euo pipefail
cd "$(dirname "$0")"
gcc -shared -fPIC -O2 -o stubs/win32/libwin32standin.so stubs/win32/win32.c -lX11 -lgdiplus -lpthread -ldl
dotnet build Framework.slnx -c Release -nologo -v q -clp:ErrorsOnly
packages=$(dotnet nuget locals global-packages -l | sed 's/^global-packages: //')
runner="$packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
cd tests/Framework.Tests/bin/Release/net48
mono "$runner" Framework.Tests.dll -noshadow -parallel none "$@"
