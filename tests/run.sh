#!/usr/bin/env bash
# Builds all assemblies and the tests, then runs every test with xunit's console runner under Mono
# inside Xvfb. Extra arguments go to the runner (e.g. -class Aufgaben.Tests.TasksTests).
set -eu
cd "$(dirname "$0")/.."
dotnet build tests/Aufgaben.Tests.csproj -nologo -v q
bash stubs/build.sh bin tests/bin
runner="${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
# Mono keeps HKEY_CURRENT_USER under $HOME/.mono: a fresh HOME keeps the tests away from the
# user's own registry and data folder.
export HOME="$(mktemp -d)"
bash stubs/seed-registry.sh
# -noappdomain: in the runner's own AppDomain Assembly.GetEntryAssembly() is null, which Logger needs.
# MONO_PATH: the assemblies beside the tests come before Mono's own, as beside the program (the
# stand-in System.Management.dll).
MONO_PATH="$PWD/tests/bin" MONO_IOMAP=all xvfb-run -a mono "$runner" tests/bin/Aufgaben.Tests.dll -parallel none -noappdomain "$@"
