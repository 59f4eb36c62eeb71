#!/usr/bin/env bash
# Builds everything and runs all the tests under Mono and Xvfb, against the stand-ins in stubs/.
source "$(dirname "$0")/common.sh"
install_missing
OUT="$ROOT/tests/FentaLix.Tests/bin/Debug/net48"
build "$OUT"
start_services
ensure_display
# The runner sits beside the tests, so that Application.StartupPath holds the program's wav folder;
# the tests run in the runner's own domain (-noappdomain), so the runner takes their config.
RUNNER="${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net48"
cp "$RUNNER"/xunit.console.exe "$RUNNER"/xunit.runner.*.dll "$OUT"/
cp "$OUT/FentaLix.Tests.dll.config" "$OUT/xunit.console.exe.config"
cd "$OUT"
# Each test method runs in a Mono process of its own: a dialog that the program shows on a pool
# thread leaves Mono's WinForms state behind, and later requests of that process may then stall.
methods=$(awk '/public class/ { match($0, /class [A-Za-z]+/); cls = substr($0, RSTART + 6, RLENGTH - 6) }
    /\[(Fact|Theory)\]/ { test = 1; next }
    test && /public void/ { match($0, /void [A-Za-z_0-9]+/); print "FentaLix.Tests." cls "." substr($0, RSTART + 5, RLENGTH - 5); test = 0 }' \
    "$ROOT"/tests/FentaLix.Tests/*.cs)
total=0 failed=0
: > test-output.txt
for method in $methods; do
    mono xunit.console.exe FentaLix.Tests.dll -noshadow -noappdomain -parallel none -method "$method" >run.txt 2>&1 || true
    cat run.txt >> test-output.txt
    grep -E "\[FAIL\]" -A 20 run.txt || true
    line=$(grep -oE "Total: [0-9]+, Errors: [0-9]+, Failed: [0-9]+" run.txt | tail -n 1)
    read -r t e f <<<"$(echo "${line:-Total: 1, Errors: 1, Failed: 0}" | grep -oE "[0-9]+" | tr '\n' ' ')"
    echo "$method: $t run, $((e + f)) failed"
    total=$((total + t)) failed=$((failed + e + f))
done
echo "$((total - failed)) passed, $failed failed"
[ "$failed" = 0 ] && [ "$total" -gt 0 ]
