#!/bin/bash
# Builds every part into bin/, then runs the NUnit tests under a virtual display,
# with a fresh registry and home folder (see README.md).
set -e
cd "$(dirname "$0")"
xbuild /nologo /v:minimal build.proj
export MONO_REGISTRY_PATH=$(mktemp -d) HOME=$(mktemp -d) MONO_IOMAP=all
timeout 1200 xvfb-run -a nunit-console -nologo tests/bin/Datacal.Tests.dll
# Plain summary line from NUnit's result file
set -- $(grep -o 'total="[0-9]*" errors="[0-9]*" failures="[0-9]*"' TestResult.xml | head -1 | tr -dc '0-9 ')
echo "$(($1 - $2 - $3)) passed, $(($2 + $3)) failed"
