#!/usr/bin/env bash
# Starts the web app with start.sh and checks each of its jobs through the host with curl.
cd "$(dirname "$0")/.."
./start.sh & app=$!
jar=$(mktemp)
trap 'kill $app; wait $app; rm -f $jar' EXIT
u=http://127.0.0.1:8080
for i in $(seq 180); do curl -s $u/api/x | grep -q type && break; sleep 1; done

pass=0 fail=0
check() { # name, expected text, what came back
    if [[ "$3" == *"$2"* ]]; then pass=$((pass + 1)); else fail=$((fail + 1)); echo "FAIL $1: wanted $2, got ${3:0:200}"; fi
}
post() { curl -s -b $jar -c $jar -d "$2" $u$1; }
status() { curl -s -b $jar -c $jar -o /dev/null -w '%{http_code} %{redirect_url}' $u$1; }
user=t$(date +%s%N)

check "name free before sign-up" false "$(post /Account/CheckAvailability UserName=$user)"
check "sign-up" '{"url":"/","valid":true}' "$(post /Account/CreateAccount "UserName=$user&Password=secret1&Name=Test")"
check "password stored as a salted hash, not as typed" 48 "$(mysql -N -e "SELECT LENGTH(Password) FROM search_engine.Users WHERE UserName='$user'")"
check "name taken after sign-up" true "$(post /Account/CheckAvailability UserName=$user)"
check "sign-up with a taken name" '{"Errors":["UserName"],"valid":false}' "$(post /Account/CreateAccount "UserName=$user&Password=secret1&Name=Test")"
check "sign-up with empty fields" '{"Errors":["UserName","Password","Name"],"valid":false}' "$(post /Account/CreateAccount "UserName=&Password=abc&Name=")"
check "sign-in" '{"url":"/","valid":true}' "$(post /Account/Verify "UserName=$user&Password=secret1")"
check "user info with a session" "<p>User: $user</p>" "$(curl -s -b $jar $u/Account/UserInfo)"
check "sign-in with a wrong password" '"Please provide valid Authorization."' "$(post /Account/Verify "UserName=$user&Password=Secret1")"
check "sign-in with a short password" '{"valid":false}' "$(post /Account/Verify "UserName=$user&Password=abc")"
check "sign-off" "302 $u/" "$(status /Account/Signoff)"
check "no session after sign-off" "302 $u/" "$(status /Account/UserInfo)"
check "search form" '<form action="/Home/SearchResults">' "$(curl -s $u/)"
check "search query shown encoded" 'Results for: x&lt;1 &quot;&amp;' "$(curl -s "$u/Home/SearchResults?q=x%3C1+%22%26")"
check "account page" "200 " "$(status /Account)"
for page in SignIn SignUp; do
    body=$(curl -s $u/Account/$page)
    check "$page lists Business" "<option>Business</option>" "$body"
    check "$page lists Personal" "<option>Personal</option>" "$body"
    check "$page leaves out UserImages" 0 "$(grep -c UserImages <<< "$body")"
done
check "Web API route" "No type was found that matches the controller named 'anything'" "$(curl -s $u/api/anything)"

echo "$pass passed, $fail failed"
[ $fail = 0 ]
