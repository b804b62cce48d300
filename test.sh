#!/usr/bin/env bash
# Builds the editor, the wrapper library and the tests, then runs all tests under mono and Xvfb.
set -e
cd "$(dirname "$0")"
dotnet build tests/brineRex.Tests/brineRex.Tests.csproj -nologo -v q
runner="${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net472/xunit.console.exe"
# The tests keep the editor's user settings and layouts in a home of their own.
export HOME="$(mktemp -d)" MONO_IOMAP=all
cd tests/brineRex.Tests/bin/Debug/net48
# A window manager makes the shown window the active one, which SendKeys (the car view buttons) sends to.
xvfb-run -a -s "-screen 0 1600x1000x24" sh -c 'openbox >/dev/null 2>&1 & exec mono "$@"' sh "$runner" brineRex.Tests.dll -noappdomain -parallel none "$@"
