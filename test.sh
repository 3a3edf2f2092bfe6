#!/bin/sh
# Builds, starts the server as the README does and asks it for each job.
dotnet build -o bin || exit 1
sleep 30 | mono bin/OWINKatana.exe &
sleep 5
passed=0
check()
{
    case "$(curl -s -w ' %{http_code}' localhost:8881/$1)" in
        $2) passed=$((passed + 1)) ;;
        *) echo "FAILED: $1" ;;
    esac
}
check api/Sample/GetDate "*$(date +%Y)* 200"
check Pages/index.html "$(cat Pages/index.html)* 200"
check Pages/missing.html "* 404"
kill $!
echo "$passed passed, $((3 - passed)) failed"
[ $passed = 3 ]
