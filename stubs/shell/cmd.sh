#!/usr/bin/env bash
# Stand-in for the Windows command shell that runs the batch file brineRex writes to relaunch
# itself. Usage: cmd.sh <path/to/brineRex.exe> [arguments]
# Runs the editor under mono; when it exits having written a newer <exe name>.bat beside the exe,
# carries out that file's lines: "TIMEOUT /T n ..." waits n seconds, and
# start "" "<exe>" <args> runs <exe> with <args> the same way (and so on, for the next relaunch).
exe="$1"; shift
args=("$@")
bat="${exe%.exe}.bat"
while true; do
  before=$(stat -c %.9Y "$bat" 2>/dev/null || echo none)
  mono "$exe" "${args[@]}"
  after=$(stat -c %.9Y "$bat" 2>/dev/null || echo none)
  [ "$after" = "none" ] || [ "$after" = "$before" ] && break
  next=""
  while IFS= read -r line || [ -n "$line" ]; do
    line="${line%$'\r'}"
    case "$line" in
      TIMEOUT*) sleep "$(echo "$line" | awk '{print $3}')" ;;
      start*) next="${line#start \"\" }" ;;
    esac
  done < "$bat"
  [ -n "$next" ] || break
  next="${next//%%/%}"
  eval "set -- $next"
  exe="$1"; shift
  args=("$@")
done
