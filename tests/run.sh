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
    xvfb-run -a mono "$runner" "$dll" -parallel none -noshadow 2>&1 | tee "$log"
    [ "${PIPESTATUS[0]}" = 0 ] || rc=1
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
