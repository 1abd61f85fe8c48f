#!/usr/bin/env bash
# STAND-IN for a Windows 10 host with .NET Framework 4.8: seeds Mono's registry with the machine
# facts the program reads at start (NetVersionChecker: the .NET 4 release number; SysInfos and
# SystemInfo: the Windows version and product name; the usage statistics: also the version of
# Internet Explorer, which Windows 10 ships), and the per-user Run key that every Windows has
# (Settings.SetStartOnWindowsStartup writes its value there and does nothing when the key is missing).
# Nothing else is written.
# Mono keeps HKEY_LOCAL_MACHINE under /etc/mono/registry (when that is writable) or under
# ~/.mono/registry; each key is a folder with a values.xml file.
set -eu
if [ -w /etc/mono/registry ] || { [ ! -e /etc/mono/registry ] && [ -w /etc/mono ]; }; then
  root=/etc/mono/registry/LocalMachine
else
  root="$HOME/.mono/registry/LocalMachine"
fi

write_key() { # folder, then the <value> lines
  local dir="$root/$1"; shift
  mkdir -p "$dir"
  { echo "<values>"; printf '%s\n' "$@"; echo "</values>"; } > "$dir/values.xml"
}

write_key "software/microsoft/net framework setup/ndp/v4/client" \
  '<value name="Release" type="int">528040</value>'
write_key "software/microsoft/windows nt/currentversion" \
  '<value name="CurrentMajorVersionNumber" type="int">10</value>' \
  '<value name="CurrentMinorVersionNumber" type="int">0</value>' \
  '<value name="CurrentBuildNumber" type="string">19045</value>' \
  '<value name="CurrentVersion" type="string">6.3</value>' \
  '<value name="ProductName" type="string">Windows 10 Pro</value>'
write_key "software/microsoft/internet explorer" \
  '<value name="Version" type="string">9.11.19041.0</value>'

# An empty key is a folder without values.xml; HKEY_CURRENT_USER always lies under ~/.mono/registry.
mkdir -p "$HOME/.mono/registry/CurrentUser/software/microsoft/windows/currentversion/run"
