# 运行环境（由 run.sh 与 tests/run.sh 引入）：替身程序与替身库优先，反斜杠路径由 MONO_IOMAP 处理。
STUBS_DIR="$(cd "$(dirname "${BASH_SOURCE[0]}")" && pwd)"
export PATH="$STUBS_DIR:$PATH"
export LD_LIBRARY_PATH="$STUBS_DIR${LD_LIBRARY_PATH:+:$LD_LIBRARY_PATH}"
export MONO_IOMAP=all
export MINENEX_STUB_LOG="${MINENEX_STUB_LOG:-${TMPDIR:-/tmp}/minenex-stubs.log}"
export FONTCONFIG_FILE="$STUBS_DIR/fonts.conf"
# 设备库替身 libnetmanager.so 的设备表：未指定时用示例表的临时副本，示例表本身不被改写
if [ -z "${NETMANAGER_DEVICES:-}" ]; then
    NETMANAGER_DEVICES="$(mktemp "${TMPDIR:-/tmp}/netmanager-devices.XXXXXX")"
    cp "$STUBS_DIR/netmanager-devices.txt" "$NETMANAGER_DEVICES"
    export NETMANAGER_DEVICES
fi
