#!/usr/bin/env bash
# Builds the program and checks each job as a user runs it.
cd "$(dirname "$0")/.." && dotnet build -nologo -v q >/dev/null || exit 1
run="timeout 60 taskset -c 0 mono bin/Debug/net48/WEBHOST.exe" url=http://localhost:8085 pass=0 fail=0 t=$(mktemp -d)
check() { if eval "$2"; then pass=$((pass+1)); else fail=$((fail+1)); echo "FAIL: $1"; fi; }
check "no argument" '[ "$($run)" = "No startup url received !" ]'
mkfifo $t/in; $run $url <$t/in >$t/out & pid=$!; exec 3>$t/in
for i in {1..100}; do grep -q Enter $t/out && break; sleep 0.2; done
r=$(curl -s -m 10 -i -H 'Accept: application/xml' "$(sed -n 's/.*running on //p' $t/out)x")
check "route answers JSON" '[[ $r == *application/json* && $r == *"named '"'WEB'"'"* ]]'
check "taken url logs" '$run $url </dev/null 2>&1 | grep -q "Error: .*Address already in use"'
echo >&3; wait $pid; s=$?
check "Enter stops it" '[ $s = 0 ] && ! curl -s -m 5 $url'
echo "$pass passed, $fail failed"; [ $fail = 0 ]
