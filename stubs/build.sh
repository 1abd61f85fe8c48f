#!/usr/bin/env bash
# Builds the stand-ins of stubs/ (see the README, "Stand-ins") and puts them into each folder
# given, e.g. the program's bin/ and the tests' tests/bin/:
#   System.Speech.dll     stubs/speech: speech output written to standard output (dotnet build);
#   System.Management.dll stubs/management: WMI queries answered from this machine (dotnet build);
#                         Mono loads both from beside the program in place of its own;
#   libwinmm.so           stubs/winmm: the MCI commands of winmm.dll without a sound device (gcc);
#   libshell32.so         stubs/shell32: IsUserAnAdmin of shell32.dll (gcc);
#   liburlmon.so          stubs/urlmon: URLDownloadToFile of urlmon.dll, through libcurl (gcc);
#                         Mono loads lib<name>.so from beside the assembly for [DllImport("<name>.dll")];
#   libkernel32.so        stubs/kernel32: GetSystemWow64Directory, GetTickCount64 of kernel32.dll (gcc), reached
#                         through the dllmap of Aufgaben.Tools.dll.config;
#   stand-in-server.exe   stubs/server: the update, statistics and error-report server (mcs);
#   updater.exe           stubs/updater: the separate updater program (mcs).
# In each folder's Aufgaben.exe.config the setting ServerAddress is pointed at the stand-in server
# (SERVER_ADDRESS, default http://localhost:8750), which the start command runs.
set -eu
[ $# -gt 0 ] || { echo "usage: $0 <output folder>..." >&2; exit 2; }
here="$(cd "$(dirname "$0")" && pwd)"
work="$here/speech/obj/stand-ins"
server="${SERVER_ADDRESS:-http://localhost:8750}"
dotnet build "$here/speech/System.Speech.csproj" -nologo -v q -o "$work"
dotnet build "$here/management/System.Management.csproj" -nologo -v q -o "$work"
gcc -shared -fPIC -O2 -Wall -o "$work/libwinmm.so" "$here/winmm/winmm.c"
gcc -shared -fPIC -O2 -Wall -o "$work/libshell32.so" "$here/shell32/shell32.c"
gcc -shared -fPIC -O2 -Wall -o "$work/liburlmon.so" "$here/urlmon/urlmon.c" -lcurl
gcc -shared -fPIC -O2 -Wall -o "$work/libkernel32.so" "$here/kernel32/kernel32.c"
mcs -nologo -out:"$work/stand-in-server.exe" "$here/server/Server.cs"
mcs -nologo -out:"$work/updater.exe" "$here/updater/Updater.cs"
for out in "$@"; do
  mkdir -p "$out"
  cp "$work/System.Speech.dll" "$work/System.Management.dll" "$work/libwinmm.so" "$work/libshell32.so" "$work/liburlmon.so" \
    "$work/libkernel32.so" "$here/kernel32/Aufgaben.Tools.dll.config" "$work/stand-in-server.exe" \
    "$work/updater.exe" "$out/"
  if [ -f "$out/Aufgaben.exe.config" ]; then
    sed -i "s|<add key=\"ServerAddress\" value=\"[^\"]*\" />|<add key=\"ServerAddress\" value=\"$server\" />|" \
      "$out/Aufgaben.exe.config"
  fi
done
