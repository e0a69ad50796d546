#!/usr/bin/env bash
# Builds the program, the stand-ins and the tests, then runs the tests under Mono in a virtual display.
set -eo pipefail
cd "$(dirname "$0")"
dotnet build tests/BatchRenamePro.Tests.csproj -nologo -v q
runner=$(ls ~/.nuget/packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe)
set +e
# The tests' settings, workspace and first-run record go to a home of their own.
home=$(mktemp -d)
HOME="$home" MONO_IOMAP=all timeout 900 xvfb-run -a mono "$runner" tests/bin/Debug/net48/BatchRenamePro.Tests.dll -parallel none | tee /tmp/brp-tests.log
rc=${PIPESTATUS[0]}
set -e
summary=$(grep "Total:" /tmp/brp-tests.log | tail -n 1)
total=$(echo "$summary" | sed -E 's/.*Total: ([0-9]+).*/\1/')
failed=$(echo "$summary" | sed -E 's/.*Failed: ([0-9]+).*/\1/')
errors=$(echo "$summary" | sed -E 's/.*Errors: ([0-9]+).*/\1/')
echo "$((total - failed)) passed, $((failed + errors)) failed"
exit $rc
