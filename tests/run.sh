#!/bin/bash
# Starts a copy of the site with ./start and a fresh database, and checks each job over HTTP.
cd "$(dirname "$0")/.."
site=$(mktemp -d)
git ls-files -co --exclude-standard | tar -cf - -T - | tar -xf - -C "$site"
export PORT=$(python3 -c 'import socket; s = socket.socket(); s.bind(("127.0.0.1", 0)); print(s.getsockname()[1])')
setsid "$site/start" > "$site/start.log" 2>&1 &
pid=$!
trap 'kill -- -$pid; rm -rf "$site"' EXIT
url=http://127.0.0.1:$PORT
db() { sqlite3 "$site/src/App_Data/Database1.sqlite" "$1"; }
j=$site/jar
get() { curl -s -b $j -c $j "$url/$1" "${@:2}"; }
del() { get user/delete -d "d1=$1&__RequestVerificationToken=$(get user/mainpage | grep -o 'hidden" value="[^"]*' | cut -d\" -f3)" "${@:2}"; }
code() { get "$1" -o /dev/null -w '%{http_code}'; }
has() { grep -q -- "$1"; }
passed=0 failed=0
check() { if eval "$2"; then passed=$((passed + 1)); else failed=$((failed + 1)); echo "FAIL: $1"; fi; }
for i in $(seq 300); do [ "$(code /)" = 200 ] && break; sleep 1; done
[ "$(code /)" = 200 ] || cat "$site/start.log"

check "home view at /, through the Ninject stand-in" 'get / | has user/mainpage'
check "nginx hides bin/ and App_Data/" '[ "$(code bin/stubs.dll) $(code App_Data/Database1.sqlite)" = "404 404" ]'

check "sign up saves a valid member and shows the upload page" \
  'get Accounts/save -d "name=ann&email=a@b.c&password=secret1&dob=2000-01-01&gender=f" | has saveData && [ "$(db "SELECT email FROM members WHERE password != '\''secret1'\''")" = a@b.c ]'
check "sign up refuses an invalid member with its messages" \
  'get Accounts/save -d "name=&email=&password=123" | has "Please Enter Name" && [ "$(db "SELECT count(*) FROM members")" = 1 ]'
check "user-name check: taken and free names, both URLs" \
  '[ "$(get "Accounts/checkUserName?u=ann") $(get "Accounts/checkUserName?u=bob") $(get "Home/checkUserName?uname=ann") $(get "Home/checkUserName?uname=bob")" = "false true false true" ]'
check "log in: a member who signed up gets home, a wrong password the form" \
  'get Accounts/LoginUser -d "name=ann&password=secret1" | has user/mainpage && get Accounts/LoginUser -d "name=ann&password=wrong" | has LoginUser'
check "about us from both controllers" 'get Home/about_us | has "About us" && get Accounts/about_us | has "About us"'

echo photo > "$site/beach.jpg"
check "upload saves a photo and its row, not a script; the main page lists it" \
  'get user/saveData -F file=@$site/beach.jpg -F topic=beach -F description=sunny | has "../Files/beach.jpg" && [ "$(get Files/beach.jpg)" = photo ] && ! get user/saveData -F "file=@$site/beach.jpg;filename=a.aspx" | has Saved && get user/mainpage | has "beach: sunny"'
get user/saveData -F file=@$site/beach.jpg -F topic=hills -F description=green > /dev/null
check "search finds one topic only" 'get "user/search?s1=beach" | has "beach: sunny" && ! get "user/search?s1=beach" | has hills'
check "delete needs a log-in and the form's token; removes that topic only" \
  '{ j=$site/a del beach; get user/delete -d d1=beach; } > /dev/null; get user/mainpage | has beach: && del beach > $site/page && ! has beach: < $site/page && has "hills: green" < $site/page'
check "save a text stores it" 'get user/saveText -d memory1=hello | has hills && [ "$(db "SELECT memory1 FROM memories")" = hello ]'
check "delete of an unknown topic answers 500" '[ "$(del nothing -o /dev/null -w %{http_code})" = 500 ]'

echo "$passed passed, $failed failed"
[ $failed = 0 ]
