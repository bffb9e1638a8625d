#!/usr/bin/env bash
# Runs the built tests one namespace (one part) at a time, each in its own test host, so that a part's core,
# timers and UI threads don't outlive it into another part's tests. Pass extra `dotnet test` options after it.
# One Xvfb serves the whole run; it is started here (and waited for) unless DISPLAY is already set.
cd "$(dirname "$0")/.."
if [ -z "${DISPLAY:-}" ]; then
  num=$(mktemp)
  Xvfb -displayfd 3 -screen 0 1280x1024x24 -nolisten tcp 3>"$num" 2>/dev/null &
  xvfb=$!
  trap 'kill $xvfb 2>/dev/null; rm -f "$num"' EXIT
  for _ in $(seq 100); do [ -s "$num" ] && break; sleep 0.2; done
  export DISPLAY=":$(head -n1 "$num")"
fi
status=0
for ns in $(grep -rhoE "^namespace ValbeZa\.Tests\.[A-Za-z0-9_.]+" tests/ValbeZa.Tests --include=*.cs | awk '{print $2}' | sort -u); do
  dotnet test tests/ValbeZa.Tests/ValbeZa.Tests.csproj --no-build --filter "FullyQualifiedName~$ns." "$@" || status=1
done
exit $status
