#!/usr/bin/env bash
# Builds the solution and runs every test under Xvfb and Mono, with HOME in a fresh folder
# (the Personal folder and Mono's user registry are the tests' own).
set -e
cd "$(dirname "$0")/.."
dotnet build CheckList.slnx
runner="$(dotnet nuget locals global-packages -l | sed 's/^global-packages: //')xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
export HOME="$(mktemp -d)" MONO_IOMAP=all
xvfb-run -a -s "-screen 0 480x640x24" mono "$runner" tests/bin/Debug/CheckList.Tests.dll -parallel none "$@"
