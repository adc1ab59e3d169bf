#!/usr/bin/env bash
# 构建全部：stubs/ 中的替身库，以及仓库中的每个 C# 项目（各部分、示例、测试）。
set -euo pipefail
cd "$(dirname "$0")"
make -s -C stubs
find . -name '*.csproj' -not -path '*/obj/*' -not -path '*/bin/*' | sort | while read -r project; do
    echo "== dotnet build $project"
    dotnet build "$project" -nologo -v q -clp:ErrorsOnly
done
