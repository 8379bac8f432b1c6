#!/bin/bash
# Starts the site as `make run` does, then checks its jobs over HTTP.
cd "$(dirname "$0")/.."
url=http://127.0.0.1:8080
setsid make -s run > tmp/server.log 2>&1 &
trap 'kill -- -$!; rm -f tmp/jar' EXIT
for i in $(seq 60); do curl -sf -o /dev/null $url/WebService.aspx && break; sleep 1; done
pass=0 fail=0
check() { if [[ $2 == $3 ]]; then pass=$((pass+1)); else fail=$((fail+1)); echo "FAIL: $1: '$2'"; fi; }
post() { curl -s -b tmp/jar -c tmp/jar -d "$1" $url/WebService.aspx; }

check "sign-in" "$(post '<SignIn><userid>7</userid></SignIn>')" '<Response><userid>7</userid></Response>'
check "unknown service" "$(post '<Nope/>')" '<Response><Error>*</Error></Response>'
check "not XML" "$(post 'x<')" '<Response><Error>*</Error></Response>'
check "request and answer logged" "$(grep -c -e '<SignIn><userid>7' -e '<Response><userid>7' tmp/server.log)" 2

echo "$pass passed, $fail failed"
[ $fail = 0 ]
