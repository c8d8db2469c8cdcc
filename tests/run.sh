#!/usr/bin/env bash
# Builds AutoStat and runs its tests under Mono and Xvfb, with the registry kept in a
# temporary home so that the user's own AutoStat entries are not touched.
set -euo pipefail
cd "$(dirname "$0")/.."
dotnet build tests/AutoStat.Tests.csproj -nologo -v q
home=$(mktemp -d)
runner=$(ls -d "${NUGET_PACKAGES:-$HOME/.nuget/packages}"/xunit.runner.console/2.9.3/tools/net472/xunit.console.exe)
set +e
HOME="$home" MONO_IOMAP=all xvfb-run -a -s "-screen 0 1280x800x24" \
    mono "$runner" tests/bin/Debug/net48/AutoStat.Tests.dll -noshadow -parallel none 2>&1 | tee "$home/out.txt"
status=${PIPESTATUS[0]}
set -e
line=$(grep -E "Total: [0-9]+, Errors: [0-9]+, Failed: [0-9]+" "$home/out.txt" | tail -1)
total=$(sed -E 's/.*Total: ([0-9]+).*/\1/' <<<"$line")
errors=$(sed -E 's/.*Errors: ([0-9]+).*/\1/' <<<"$line")
failed=$(sed -E 's/.*Failed: ([0-9]+).*/\1/' <<<"$line")
skipped=$(sed -E 's/.*Skipped: ([0-9]+).*/\1/' <<<"$line")
echo "$((total - failed - skipped)) passed, $((failed + errors)) failed"
rm -rf "$home"
exit "$status"
