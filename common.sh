# Shared by test.sh, start.sh and example.sh: installs what is missing, builds, and starts the
# stand-ins of stubs/. Source it; stop_all runs on exit.
set -euo pipefail
ROOT=$(cd "$(dirname "${BASH_SOURCE[0]}")" && pwd)
PIDS=()

install_missing() {
    local need=()
    [ -e /usr/lib/mono/4.5/Facades/System.Runtime.dll ] || need+=(mono-devel)
    [ -e /usr/lib/mono/4.5/System.Windows.Forms.dll ] || need+=(libmono-system-windows-forms4.0-cil)
    command -v Xvfb >/dev/null || need+=(xvfb xauth)
    command -v gcc >/dev/null || need+=(gcc)
    command -v python3 >/dev/null || need+=(python3)
    if [ ${#need[@]} -gt 0 ]; then
        apt-get update -qq
        DEBIAN_FRONTEND=noninteractive apt-get install -y -qq --no-install-recommends "${need[@]}" >/dev/null
    fi
}

# Builds the solution, then the native stand-ins into each folder given.
build() {
    dotnet build "$ROOT/FentaLix.sln" -nologo -v q -clp:"ErrorsOnly;NoSummary"
    local dir
    for dir in "$@"; do
        gcc -shared -fPIC -o "$dir/libCD_DL_DLL.so" "$ROOT/stubs/CD_DL_DLL.c"
        gcc -shared -fPIC -o "$dir/libuser32.so" "$ROOT/stubs/user32.c"
    done
}

# Starts stubs/services.py on a free port and points http_proxy and STUB_URL at it.
start_services() {
    local port
    port=$(python3 -c 'import socket; s = socket.socket(); s.bind(("127.0.0.1", 0)); print(s.getsockname()[1])')
    python3 "$ROOT/stubs/services.py" "$port" 2>/dev/null &
    PIDS+=($!)
    export http_proxy="http://127.0.0.1:$port" STUB_URL="http://127.0.0.1:$port"
    for _ in $(seq 50); do
        python3 -c "import socket; socket.create_connection(('127.0.0.1', $port))" 2>/dev/null && return
        sleep 0.1
    done
    echo "services.py did not start" >&2
    return 1
}

# Starts Xvfb on a free display when there is none, and waits until it takes clients.
ensure_display() {
    if [ -z "${DISPLAY:-}" ]; then
        local n=97
        while [ -e "/tmp/.X$n-lock" ]; do n=$((n + 1)); done
        Xvfb ":$n" -screen 0 1280x1024x24 >/dev/null 2>&1 &
        PIDS+=($!)
        export DISPLAY=":$n"
        for _ in $(seq 50); do [ -e "/tmp/.X11-unix/X$n" ] && return; sleep 0.1; done
    fi
}

stop_all() {
    local pid
    for pid in "${PIDS[@]}"; do kill "$pid" 2>/dev/null || true; done
}
trap stop_all EXIT

export MONO_IOMAP=all
# Without a sound card SoundPlayer blocks a pool thread for good on each beep; see stubs/asound.conf.
export ALSA_CONFIG_PATH="$ROOT/stubs/asound.conf"
