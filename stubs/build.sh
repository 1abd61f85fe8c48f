#!/usr/bin/env bash
# Builds the two device stand-ins of stubs/ (see the README, "Stand-ins") and puts them into each
# folder given, e.g. the program's bin/ and the tests' tests/bin/:
#   System.Speech.dll  stubs/speech: speech output written to standard output (dotnet build);
#   libwinmm.so        stubs/winmm: the MCI commands of winmm.dll without a sound device (gcc);
#                      Mono loads it from beside the assembly for [DllImport("winmm.dll")].
set -eu
[ $# -gt 0 ] || { echo "usage: $0 <output folder>..." >&2; exit 2; }
here="$(cd "$(dirname "$0")" && pwd)"
work="$here/speech/obj/stand-ins"
dotnet build "$here/speech/System.Speech.csproj" -nologo -v q -o "$work"
gcc -shared -fPIC -O2 -Wall -o "$work/libwinmm.so" "$here/winmm/winmm.c"
for out in "$@"; do
  mkdir -p "$out"
  cp "$work/System.Speech.dll" "$work/libwinmm.so" "$out/"
done
