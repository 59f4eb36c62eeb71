#!/usr/bin/env bash
# Builds FentaLix and starts it against the stand-ins in stubs/, on the current DISPLAY.
# The device is $CD_DL_DEVICE, or else a fresh copy of stubs/device.txt.
source "$(dirname "$0")/common.sh"
install_missing
OUT="$ROOT/FentaLix/bin/Debug/net48"
build "$OUT"
start_services
if [ -z "${CD_DL_DEVICE:-}" ]; then
    cp "$ROOT/stubs/device.txt" "$OUT/device.txt"
    export CD_DL_DEVICE="$OUT/device.txt"
fi
cd "$OUT"
mono FentaLix.exe
