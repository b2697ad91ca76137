#!/usr/bin/env bash
# bash run.sh test            installs what is missing, builds and runs the tests on a virtual display
# bash run.sh start [ARGS]    builds, starts the stand-in server and runs the program against it
set -euo pipefail
cd "$(dirname "$0")"
need=()
command -v mcs >/dev/null || need+=(mono-devel)
[ -e /usr/lib/mono/4.5/System.Windows.Forms.dll ] || need+=(libmono-system-windows-forms4.0-cil)
command -v xvfb-run >/dev/null || need+=(xvfb xauth)
if [ ${#need[@]} -gt 0 ]; then
  apt-get update -qq
  DEBIAN_FRONTEND=noninteractive apt-get install -y -qq "${need[@]}" >/dev/null
fi
# Mono reads and writes the config in the locale's encoding, which must hold Korean.
export MONO_IOMAP=all LC_ALL=C.UTF-8
mcs -nologo -out:stubs/Updater.exe stubs/Updater.cs

case "${1:-test}" in
  test)
    xvfb-run -a -s "-screen 0 1024x768x24" dotnet test CMYKCube.slnx ;;
  start)
    shift
    dotnet build CMYKCube -c Release -v q -nologo
    out=CMYKCube/bin/Release/net48
    for stub in scanner collector; do ln -sf "$PWD/stubs/$stub.py" "$out/$stub.exe"; done
    port=${CMYKCUBE_STUB_PORT:-18080}
    python3 stubs/server.py "$port" &
    trap "kill $!" EXIT
    sleep 1
    CMYKCUBE_HOST=http://127.0.0.1:$port/api CMYKCUBE_UPDATE_HOST=http://127.0.0.1:$port mono "$out/CMYKCube.exe" "$@" ;;
esac
