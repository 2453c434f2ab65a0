#!/usr/bin/env bash
# Starts Beeper under Xvfb on display :99, with the order server and printer stand-in
# (stubs/OrderServer) on this machine; both stop when Beeper closes. Run from any folder:
# the settings are stored in ./beller, the printed tickets appended to ./tickets.bin.
set -e
top="$(cd "$(dirname "$0")" && pwd)"
dotnet build "$top/Beeper.slnx" -nologo -v q
mono "$top/stubs/OrderServer/bin/Debug/net48/OrderServer.exe" 5080 "$top/stubs/OrderServer/orders.json" tickets.bin &
trap 'kill $!' EXIT
xvfb-run -n 99 -s "-ac ${XVFB_SCREENS:--screen 0 1920x1080x24}" mono "$top/src/bin/Debug/net48/Beeper.exe"
