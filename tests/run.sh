#!/usr/bin/env bash
# Builds the tests, then runs each folder's tests in a process of its own: the engine stand-in and the
# program's singletons are static, so one area's tests must not meet another area's leftovers.
set -euo pipefail
cd "$(dirname "$0")/.."
dotnet build tests/Game.Tests/Game.Tests.csproj -nologo -v q
for dir in tests/Game.Tests/*/; do
    area=$(basename "$dir")
    case "$area" in bin|obj) continue ;; esac
    echo "== $area"
    dotnet test tests/Game.Tests/Game.Tests.csproj --no-build -nologo --filter "FullyQualifiedName~Game.Tests.$area"
done
