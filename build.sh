#!/bin/bash
# Builds the stand-ins, the controls, the designer and the tests into out/, then runs every test
# under Xvfb. "./build.sh run" builds and starts the designer instead.
set -eo pipefail
cd "$(dirname "$0")"
OUT="${OUT:-$PWD/out}"
mkdir -p "$OUT"
export MONO_IOMAP=all
dotnet build tests/Tests.csproj -nologo -v q -o "$OUT"
if [ "$1" = run ]; then exec mono "$OUT/norleVo.Designer.exe" "${@:2}"; fi
RUNNER="${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net472/xunit.console.exe"
xvfb-run -a -s "-screen 0 1280x1024x24" mono "$RUNNER" "$OUT/Tests.dll" -parallel none -noshadow "$@"
