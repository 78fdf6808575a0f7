#!/usr/bin/env bash
# Builds the tests, then runs each folder's tests in a process of its own: the engine stand-in and the
# program's singletons are static, so one area's tests must not meet another area's leftovers. The areas run
# six at a time (most of a job's run test is the host waiting on its frames' real time); their output is
# printed area by area.
set -uo pipefail
cd "$(dirname "$0")/.."
dotnet build tests/Game.Tests/Game.Tests.csproj -nologo -v q || exit 1
logs=$(mktemp -d)
areas=()
for dir in tests/Game.Tests/*/; do
    area=$(basename "$dir")
    case "$area" in bin|obj) continue ;; esac
    areas+=("$area")
done
printf '%s\n' "${areas[@]}" | xargs -P 6 -I{} sh -c \
    'dotnet test tests/Game.Tests/Game.Tests.csproj --no-build -nologo --filter "FullyQualifiedName~Game.Tests.{}" > "$0/{}.log" 2>&1; echo $? > "$0/{}.rc"' "$logs"
status=0
for area in "${areas[@]}"; do
    echo "== $area"
    cat "$logs/$area.log"
    [ "$(cat "$logs/$area.rc")" = 0 ] || status=1
done
rm -rf "$logs"
exit $status
