#!/bin/bash
# Builds every part into bin/, then runs the NUnit tests under a virtual display,
# with a fresh registry and home folder (see README.md).
set -e
cd "$(dirname "$0")"
xbuild /nologo /v:minimal build.proj
export MONO_REGISTRY_PATH=$(mktemp -d) HOME=$(mktemp -d) MONO_IOMAP=all
timeout 1200 xvfb-run -a nunit-console -nologo tests/bin/Datacal.Tests.dll
