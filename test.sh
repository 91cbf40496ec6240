#!/usr/bin/env bash
# Installs what the machine lacks, builds the program, its stand-ins and the tests into studio/,
# runs the tests under Xvfb with Mono and prints "N passed, N failed".
set -e
cd "$(dirname "$0")"
need=""
for p in mono-devel xvfb xauth libgl1-mesa-dri fonts-ipafont-gothic; do
  dpkg -s "$p" >/dev/null 2>&1 || need="$need $p"
done
if [ -n "$need" ]; then
  apt-get update
  DEBIAN_FRONTEND=noninteractive apt-get install -y $need
fi
dotnet build tests/tests.csproj -nologo -v q
runner=$(find ~/.nuget/packages/xunit.runner.console/2.9.3/tools/net48 -maxdepth 1 -type f)
cp $runner studio/
cd studio
set +e
rm -f results.xml
# The runner's output is kept in studio/tests.log.
MONO_IOMAP=all xvfb-run -a mono xunit.console.exe tests.dll -noappdomain -parallel none -xml results.xml > tests.log 2>&1
rc=$?
cat tests.log
set -e
passed=$(grep -o '<assembly [^>]*' results.xml | grep -o ' passed="[0-9]*"' | grep -o '[0-9]*' || echo 0)
failed=$(grep -o '<assembly [^>]*' results.xml | grep -o ' failed="[0-9]*"' | grep -o '[0-9]*' || echo 0)
echo "${passed:-0} passed, ${failed:-0} failed"
[ "$rc" -eq 0 ] && [ "${failed:-0}" -eq 0 ] && [ "${passed:-0}" -gt 0 ]
