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
log=$(mktemp)
status=0
xvfb-run -a mono "$runner" tests/bin/Tests.dll -noshadow -parallel none "$@" | tee "$log" || status=$?
# The runner's summary as a plain closing line: "N passed, N failed".
sed -n 's/.*Total: \([0-9]*\), Errors: \([0-9]*\), Failed: \([0-9]*\), Skipped: \([0-9]*\).*/\1 \2 \3 \4/p' "$log" |
  awk '{ print $1 - $2 - $3 - $4 " passed, " $2 + $3 " failed" }'
rm -f "$log"
exit $status
