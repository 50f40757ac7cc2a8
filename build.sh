#!/usr/bin/env bash
# Installs what the build needs (Debian packages, NuGet packages), builds every part and runs all tests
# with the xunit console runner under Mono, inside a virtual X display.
set -euo pipefail
cd "$(dirname "$0")"
export MONO_IOMAP=all
need=""
for p in mono-complete xvfb xauth gcc ffmpeg; do dpkg -s "$p" >/dev/null 2>&1 || need="$need $p"; done
if [ -n "$need" ]; then
  apt-get update -qq
  DEBIAN_FRONTEND=noninteractive apt-get install -y -qq $need >/dev/null
fi
dotnet build tests/Tests.csproj -nologo -v q -clp:ErrorsOnly
runner="$(dotnet nuget locals global-packages -l | sed 's/^[^:]*: *//')/xunit.runner.console/2.9.3/tools/net452/xunit.console.exe"
xvfb-run -a mono "$runner" tests/bin/Tests.dll -noshadow -parallel none "$@"
