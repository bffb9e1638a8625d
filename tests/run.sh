#!/usr/bin/env bash
# Runs the built tests one namespace (one part) at a time, each in its own test host, so that a part's core,
# timers and UI threads don't outlive it into another part's tests. Pass extra `dotnet test` options after it.
cd "$(dirname "$0")/.."
status=0
for ns in $(grep -rhoE "^namespace ValbeZa\.Tests\.[A-Za-z0-9_.]+" tests/ValbeZa.Tests --include=*.cs | awk '{print $2}' | sort -u); do
  xvfb-run -a dotnet test tests/ValbeZa.Tests/ValbeZa.Tests.csproj --no-build --filter "FullyQualifiedName~$ns." "$@" || status=1
done
exit $status
