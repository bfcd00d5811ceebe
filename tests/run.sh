#!/bin/bash
# Builds the program and its tests, starts Xvfb and the fake devices, runs the xunit tests under Mono,
# and ends with the line "N passed, N failed" (exit code 1 on a failure).
set -u
root=$(cd "$(dirname "$0")/.." && pwd); cd "$root"
need=""
for p in mono-devel libgdiplus xvfb xauth socat openssh-server gcc libc6-dev; do
  dpkg -s $p >/dev/null 2>&1 || need="$need $p"
done
if [ -n "$need" ]; then
  export DEBIAN_FRONTEND=noninteractive
  apt-get update -q >/dev/null && apt-get install -y -q $need >/dev/null || exit 1
fi
dotnet build tests/NetworkDesignAutomation.Tests/NetworkDesignAutomation.Tests.csproj -c Release -v q -nologo 2>&1 | grep -E "error|Warn.*\(s\)|Error\(s\)"
[ "${PIPESTATUS[0]}" = 0 ] || { echo "0 passed, 1 failed"; exit 1; }
n=91; while [ -e /tmp/.X11-unix/X$n ]; do n=$((n+1)); done
export DISPLAY=:$n MONO_IOMAP=all
export PATH="$root/stubs/hh:$root/stubs/xdg-open:$PATH"
Xvfb :$n -screen 0 1600x1000x24 >/dev/null 2>&1 & xvfb=$!
for i in $(seq 50); do [ -e /tmp/.X11-unix/X$n ] && break; sleep 0.2; done
[ -n "${NDA_DEVICES_RUNNING:-}" ] || bash tests/devices.sh start
export LD_PRELOAD=/tmp/nda-devices/pty-modem-lines.so
out=tests/NetworkDesignAutomation.Tests/bin/Release/net48
# Each test class runs in a Mono process of its own (the program keeps its state in static classes).
classes=$(grep -ho 'public class [A-Za-z]*Tests' tests/NetworkDesignAutomation.Tests/*.cs | awk '{print $3}')
rm -f $out/*.results.xml
for c in $classes; do
  case " $* " in *" -class "*) [[ " $* " == *"Tests.$c "* ]] || continue ;; esac
  rm -rf $out/Appdata.xml $out/Save "$out/C:"   # each class starts from a fresh program state
  timeout 600 mono ~/.nuget/packages/xunit.runner.console/2.9.3/tools/net452/xunit.console.exe \
    $out/NetworkDesignAutomation.Tests.dll -class NetworkDesignAutomation.Tests.$c -xml $out/$c.results.xml -parallel none -noshadow
  [ -f $out/$c.results.xml ] || { echo "$c: no results (stopped or crashed)"; echo '<x result="Fail"/>' > $out/$c.results.xml; }
done
[ -n "${NDA_DEVICES_RUNNING:-}" ] || bash tests/devices.sh stop; kill $xvfb 2>/dev/null
passed=$(cat $out/*.results.xml 2>/dev/null | grep -o 'result="Pass"' | wc -l)
failed=$(cat $out/*.results.xml 2>/dev/null | grep -o 'result="Fail"' | wc -l)
echo "$passed passed, $failed failed"
[ "$failed" = 0 ] && [ "$passed" -gt 0 ]
