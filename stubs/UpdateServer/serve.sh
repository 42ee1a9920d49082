#!/bin/sh
# Stand-in update server: serves 3dputt_updatecheck.xml and the update file 3dputtupdate.exe (built
# from Update.cs) on http://127.0.0.1:PORT/ (default 8787) from a temporary folder until stopped.
set -e
here=$(cd "$(dirname "$0")" && pwd)
port=${1:-8787}
dir=$(mktemp -d)
sed "s/127.0.0.1:8787/127.0.0.1:$port/" "$here/3dputt_updatecheck.xml" > "$dir/3dputt_updatecheck.xml"
mcs -nologo -out:"$dir/3dputtupdate.exe" "$here/Update.cs"
cd "$dir"
exec python3 -m http.server --bind 127.0.0.1 "$port"
