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
out=$(mktemp)
for ns in $(grep -rhoE "^namespace ValbeZa\.Tests\.[A-Za-z0-9_.]+" tests/ValbeZa.Tests --include=*.cs | awk '{print $2}' | sort -u); do
  # A test host that could not open the display at all (it happens now and then under load) runs its part once more.
  for try in 1 2; do
    dotnet test tests/ValbeZa.Tests/ValbeZa.Tests.csproj --no-build --filter "FullyQualifiedName~$ns." "$@" > "$out" 2>&1
    result=$?
    [ $result -ne 0 ] && [ $try -eq 1 ] && grep -q "Could not open display" "$out" || break
    echo "$ns: the test host could not open the display; running $ns again"
  done
  cat "$out"
  [ $result -eq 0 ] || status=1
done
rm -f "$out"
exit $status
