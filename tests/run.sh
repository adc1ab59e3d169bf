#!/usr/bin/env bash
# 构建全部并运行 tests/ 下的全部 xunit 测试（Mono + xvfb-run），最后打印 "N passed, N failed"。
set -uo pipefail
cd "$(dirname "$0")/.."
bash build.sh || exit 1
source stubs/env.sh
runner="${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
passed=0; failed=0; rc=0
for dll in tests/*/bin/Debug/*.Tests.dll; do
    log=$(mktemp)
    # 在 aarch64 上 Mono 的 libgdiplus 偶尔在字体代码里崩溃（Native Crash），崩溃报告还可能卡住：
    # 限时运行，只在运行时本身崩溃或卡住时把这一组重跑一次；测试失败不重跑
    for try in 1 2; do
        xvfb-run -a timeout -k 10 600 mono "$runner" "$dll" -parallel none -noshadow 2>&1 | tee "$log"
        code=${PIPESTATUS[0]}
        grep -q "Native Crash Reporting" "$log" || [ "$code" = 124 ] || [ "$code" = 137 ] || break
        echo "== $dll: the Mono runtime crashed, running it again"
    done
    [ "$code" = 0 ] || rc=1
    line=$(grep -E "Total: [0-9]+" "$log" | tail -1)
    total=$(echo "$line" | sed -E 's/.*Total: ([0-9]+).*/\1/')
    bad=$(echo "$line" | sed -E 's/.*Failed: ([0-9]+).*/\1/')
    errors=$(echo "$line" | sed -E 's/.*Errors: ([0-9]+).*/\1/')
    skipped=$(echo "$line" | sed -E 's/.*Skipped: ([0-9]+).*/\1/')
    if [ -z "$line" ]; then rc=1; continue; fi
    passed=$((passed + total - bad - errors - skipped)); failed=$((failed + bad + errors))
    rm -f "$log"
done
echo "$passed passed, $failed failed"
[ "$failed" = 0 ] || rc=1
exit $rc
