#!/usr/bin/env bash
# Builds the example host if needed, starts the stand-ins of stubs/ and runs the host under Mono
# on a virtual screen (Xvfb, with a window manager). Arguments go to the host:
#   [--open MAP.eco|MAP.gen] [--save MAP.eco] [--image IMAGE.png|.jpg|.bmp] [--licence KEY]
set -euo pipefail
top=$(cd "$(dirname "$0")/.." && pwd)
dotnet build "$top/example/ExampleHost.csproj" -nologo -v q
bash "$top/stubs/start.sh"
xvfb-run -a -s "-screen 0 1280x1024x24" bash -c 'openbox > /dev/null 2>&1 & sleep 1; mono "$0" "$@"' \
  "$top/example/bin/Debug/net48/ExampleHost.exe" "$@"
