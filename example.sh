#!/usr/bin/env bash
# Builds and runs the Torvador.Core example against the stand-ins in stubs/; arguments go to it.
source "$(dirname "$0")/common.sh"
install_missing
build
start_services
mono "$ROOT/examples/TorvadorCoreExample/bin/Debug/net48/TorvadorCoreExample.exe" "$@"
