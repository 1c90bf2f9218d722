#!/usr/bin/env bash
# Stand-in for the ERP server's side of a POS update (stubs/ErpServer): gives the stand-in in build/erp a newer POS
# version and the packages the till and its updater (010 PosLiveUpdate_Touch.exe) download for it.
#   stubs/ErpServer/make-update.sh <version> <suffix> [folder]
# - build/erp/Pos/LiveUpdate/Pos_Touch_<version>_<suffix>.zip: UpdateFiles/ holding the folder's files (without a
#   folder: update.txt naming the version), zipped with the password that 010 Update.cs unzips with;
# - build/erp/Pos/LiveUpdate/PosLiveUpdate_Touch.zip: build/PosLiveUpdate_Touch.exe with the till's password "123"
#   (006 LiveUpdateHelper fetches it first when the server's suffix is newer);
# - build/erp/App_Data/ErpState.json: posVersion / posVersionSuffix, which CheckPosVersion reports (made from the seed
#   when there is no state yet; the running stand-in reads the changed file).
# Needs zip (Info-ZIP) and python3.
set -euo pipefail
[ $# -ge 2 ] || { echo "usage: $0 <version> <suffix> [folder]" >&2; exit 2; }
build=$(cd "$(dirname "$0")/../.." && pwd)/build
erp=$build/erp
work=$(mktemp -d)
trap 'rm -rf "$work"' EXIT

mkdir -p "$work/UpdateFiles" "$erp/Pos/LiveUpdate"
if [ $# -ge 3 ]; then cp -r "$3"/. "$work/UpdateFiles/"; else echo "POS $1 / $2" > "$work/UpdateFiles/update.txt"; fi
pkg=$erp/Pos/LiveUpdate/Pos_Touch_$1_$2.zip
rm -f "$pkg" "$erp/Pos/LiveUpdate/PosLiveUpdate_Touch.zip"
(cd "$work" && zip -qr -P '<zip-password>' "$pkg" UpdateFiles)
zip -qj -P 123 "$erp/Pos/LiveUpdate/PosLiveUpdate_Touch.zip" "$build/PosLiveUpdate_Touch.exe"

python3 - "$erp/App_Data" "$1" "$2" <<'PY'
import json, os, sys
folder, version, suffix = sys.argv[1:]
state = os.path.join(folder, 'ErpState.json')
with open(state if os.path.exists(state) else os.path.join(folder, 'ErpSeed.json'), encoding='utf-8-sig') as f:
    data = json.load(f)
data['posVersion'], data['posVersionSuffix'] = version, suffix
with open(state + '.tmp', 'w', encoding='utf-8') as f:
    json.dump(data, f, ensure_ascii=False, indent=2)
os.replace(state + '.tmp', state)
PY
echo "$pkg"
