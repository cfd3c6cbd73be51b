#!/usr/bin/env bash
# Builds NetUpdate, copies it to <install>/NetUpdate/ and starts it there under Mono, with the SSO
# stand-in (stubs/SsoService) in the background and the registry read from stubs/registry.
# Usage: bash start.sh <Dorlevel installation folder>
set -euo pipefail
here=$(cd "$(dirname "$0")" && pwd)
install=$(cd "${1:?usage: bash start.sh <installation folder>}" && pwd)
dotnet build "$here/NetUpdate.sln" -nologo -v q
mkdir -p "$install/NetUpdate"
cp -r "$here/src/NetUpdate/bin/Debug/net48/." "$install/NetUpdate/"
mono "$here/stubs/SsoService/bin/Debug/net48/SsoService.exe" &
sso=$!
trap 'kill $sso' EXIT
sleep 2
cd "$install/NetUpdate"
MONO_REGISTRY_PATH="$here/stubs/registry" mono NetUpdate.exe
