#!/usr/bin/env bash
# Starts the editor from its build folder (which holds the data files), through the command-shell
# stand-in (stubs/shell) so that a restart relaunches it, under Xvfb and a window manager when no
# display is set.
# File arguments must be absolute paths, e.g. ./start.sh -p=Car -f=/home/me/car/car.kscp
here="$(cd "$(dirname "$0")" && pwd)"
cd "$here/brineRex/bin/Debug/net48"
export MONO_IOMAP=all
if [ -z "$DISPLAY" ]; then
  exec xvfb-run -a -s "-screen 0 1600x1000x24" sh -c 'openbox >/dev/null 2>&1 & exec bash "$@"' sh "$here/stubs/shell/cmd.sh" "$PWD/brineRex.exe" "$@"
fi
exec bash "$here/stubs/shell/cmd.sh" "$PWD/brineRex.exe" "$@"
