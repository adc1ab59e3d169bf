#!/usr/bin/env bash
# 构建并启动一个程序或示例：bash run.sh <项目目录>，例如 bash run.sh 002_MINENEXToolsPFTemplateCreator/src
# 有 DISPLAY 时在该显示器上启动，否则在 xvfb-run -a 中启动。
set -euo pipefail
cd "$(dirname "$0")"
dir="${1:?usage: bash run.sh <project dir>}"
project=$(ls "$dir"/*.csproj)
make -s -C stubs
dotnet build "$project" -nologo -v q -clp:ErrorsOnly
source stubs/env.sh
name=$(sed -n 's:.*<AssemblyName>\(.*\)</AssemblyName>.*:\1:p' "$project")
exe="$dir/bin/Debug/$name.exe"
if [ -n "${DISPLAY:-}" ]; then
    exec mono "$exe" "${@:2}"
else
    exec xvfb-run -a mono "$exe" "${@:2}"
fi
