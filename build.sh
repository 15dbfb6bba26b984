#!/usr/bin/env bash
# Builds everything; `./build.sh test` also runs the tests and prints last "N passed, N failed".
set -euo pipefail
cd "$(dirname "$0")"
export MONO_IOMAP=all
dotnet build SelsaRen.sln -c Debug -nologo -v:q -clp:ErrorsOnly
if [ "${1:-}" = "test" ]; then
    runner="$(find "${NUGET_PACKAGES:-$HOME/.nuget/packages}" -path '*xunit.runner.console/2.9.3/tools/net48/xunit.console.exe' | head -n 1)"
    out="$(mktemp)"
    # The program keeps its options under the user's folders: the tests start from none.
    export HOME="$(mktemp -d)" XDG_DATA_HOME= XDG_CONFIG_HOME=
    status=0
    run() { mono "$runner" tests/SelsaRen.Tests/bin/Debug/SelsaRen.Tests.dll -noshadow -noappdomain; }
    if [ -z "${DISPLAY:-}" ] && command -v xvfb-run >/dev/null; then
        xvfb-run -a bash -c "$(declare -f run); runner='$runner'; run" 2>&1 | tee "$out" || status=$?
    else
        run 2>&1 | tee "$out" || status=$?
    fi
    line="$(grep -E '^=== TEST EXECUTION SUMMARY ===' -A 3 "$out" | grep -E 'Total: [0-9]+' | tail -n 1 || true)"
    total="$(sed -E 's/.*Total: ([0-9]+).*/\1/' <<<"$line")"
    failed="$(sed -E 's/.*Failed: ([0-9]+).*/\1/' <<<"$line")"
    skipped="$(sed -E 's/.*Skipped: ([0-9]+).*/\1/' <<<"$line")"
    rm -f "$out"
    if [ -z "$line" ]; then echo "0 passed, 1 failed"; exit 1; fi
    echo "$((total - failed - skipped)) passed, $failed failed"
    [ "$failed" = "0" ] && [ "$status" = "0" ]
fi
