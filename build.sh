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
    run() { timeout 900 mono "$runner" tests/SelsaRen.Tests/bin/Debug/SelsaRen.Tests.dll -noshadow -noappdomain -parallel none; }
    tests() {
        status=0
        if [ -z "${DISPLAY:-}" ] && command -v xvfb-run >/dev/null; then
            xvfb-run -a bash -c "$(declare -f run); runner='$runner'; run" 2>&1 | tee "$out" || status=$?
        else
            run 2>&1 | tee "$out" || status=$?
        fi
    }
    tests
    # The test classes share the program's singletons, so they run one after another (-parallel none). Mono itself
    # has aborted inside fontconfig under Xvfb: a run that died before its summary is run again once.
    if ! grep -q '^=== TEST EXECUTION SUMMARY ===' "$out"; then
        echo "The test runner died before its summary; running the tests again."
        tests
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
