#!/bin/bash
# Builds the launcher and runs it with mono from a folder whose name has a space and a non-ASCII letter, once for each job.
cd "$(dirname "$0")/.." && dotnet build -nologo -v q || exit 1
pass=0 fail=0
check() { if eval "$2"; then pass=$((pass+1)); echo "PASS $1"; else fail=$((fail+1)); echo "FAIL $1"; fi; }
fresh() { d=$(mktemp -d -t "game folder é.XXXX"); cp bin/Debug/net48/DOSBOXBATLauncher.exe "$d"; }
bat() { printf '#!/bin/sh\nsleep 1; touch "$(dirname "$0")/ran"\n' > "$d/DOSBOX.BAT"; }
run() { MONO_IOMAP=all timeout 30 mono "$d/DOSBOXBATLauncher.exe"; }
up() { kill -0 $pid 2>/dev/null; }

fresh; bat; chmod +x "$d/DOSBOX.BAT"; run
check launch '[ -e "$d/ran" ] && [ ! -e "$d/error.log" ]'

fresh; bat; run; run
check start-failure '[ ! -e "$d/ran" ] && [ "$(grep -cE "^Error: [0-9]{2}/[0-9]{2}/[0-9]{4}, [0-9]{1,2}:[0-9]{2}:[0-9]{2} [AP]M ." "$d/error.log")" = 2 ] && [ $(wc -l < "$d/error.log") = 2 ]'

fresh; run & pid=$! ok=0
for i in $(seq 30); do w=$(xdotool search --name '^OK$' | head -1); [ -n "$w" ] && break; sleep 1; done
if [ -n "$w" ] && up; then
  xdotool mousemove --window $w 5 5 click 1
  for i in $(seq 10); do up || break; sleep 1; done
  up || ok=1
fi
up && kill $pid
check missing-batch '[ $ok = 1 ] && [ ! -e "$d/error.log" ]'

echo "$pass passed, $fail failed"
[ $fail = 0 ]
