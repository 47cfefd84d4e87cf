#!/usr/bin/env bash
# Builds the add-in, the stand-ins, the host and the tests, then runs the tests under Mono and Xvfb.
set -euo pipefail
cd "$(dirname "$0")"
dotnet build tests/Tests.csproj
MONO_IOMAP=all xvfb-run -a mono "${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe" \
    tests/bin/Debug/net48/Tests.dll -parallel none -noshadow "$@"
