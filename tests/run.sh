#!/bin/bash
# Starts the site as `make run` does, then checks its jobs over HTTP.
cd "$(dirname "$0")/.."
url=http://127.0.0.1:8080
files=/tmp/uploads
setsid make -s run > tmp/server.log 2>&1 &
trap 'kill -- -$!; rm -rf tmp/jar tmp/a.png $files/U7 $files/x' EXIT
for i in $(seq 60); do curl -sf -o /dev/null $url/WebService.aspx && break; sleep 1; done
pass=0 fail=0
check() { if [[ $2 == $3 ]]; then pass=$((pass+1)); else fail=$((fail+1)); echo "FAIL: $1: '$2'"; fi; }
post() { curl -s -b tmp/jar -c tmp/jar -d "$1" $url/WebService.aspx; }
upload() { curl -s "$@" -F file=@tmp/a.png -F hdnProjectCount=2 $url/uploadfiles.aspx; }

check "sign-in" "$(post '<SignIn><userid>7</userid></SignIn>')" '<Response><userid>7</userid></Response>'
check "unknown service" "$(post '<Nope/>')" '<Response><Error>*</Error></Response>'
check "not XML" "$(post 'x<')" '<Response><Error>*</Error></Response>'
check "request and answer logged" "$(grep -c -e '<SignIn><userid>7' -e '<Response><userid>7' tmp/server.log)" 2

printf main > tmp/a.png
check "upload without user" "$(upload -F hdnFolderName=)$(find $files -name a.png 2>/dev/null)" False
check "main image" "$(upload -b tmp/jar -F hdnFolderName=)$(cat $files/U7/PRO3/a.png)" Truemain
printf detail > tmp/a.png
check "detail image" "$(upload -b tmp/jar -F hdnFolderName=detail)$(cat $files/U7/PRO3/detail/a.png)" Truedetail
check "folder outside the project" "$(upload -b tmp/jar -F hdnFolderName=../../x)$(ls $files/x 2>/dev/null)" ''

echo "$pass passed, $fail failed"
[ $fail = 0 ]
