#!/usr/bin/env bash
# Builds everything and runs all the tests under Mono and Xvfb, against the stand-ins in stubs/.
source "$(dirname "$0")/common.sh"
install_missing
OUT="$ROOT/tests/FentaLix.Tests/bin/Debug/net48"
build "$OUT"
start_services
ensure_display
# The runner sits beside the tests, so that Application.StartupPath holds the program's wav folder.
RUNNER="${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net48"
cp "$RUNNER"/xunit.console.exe* "$RUNNER"/xunit.runner.*.dll "$OUT"/
cd "$OUT"
set +e
mono xunit.console.exe FentaLix.Tests.dll -noshadow -parallel none 2>&1 | grep -v "^ALSA lib" | tee test-output.txt
set -e
line=$(grep -E "^=== TEST EXECUTION SUMMARY ===" -A 3 test-output.txt | grep -oE "Total: [0-9]+, Errors: [0-9]+, Failed: [0-9]+, Skipped: [0-9]+" | tail -n 1)
read -r total errors failed skipped <<<"$(echo "$line" | grep -oE "[0-9]+" | tr '\n' ' ')"
echo "$((total - failed - errors - skipped)) passed, $((failed + errors)) failed"
[ -n "$line" ] && [ "$failed" = 0 ] && [ "$errors" = 0 ] && [ "$total" -gt 0 ]
