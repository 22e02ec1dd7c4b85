#!/bin/sh
# Stand-in for the game's DOSBOX.BAT, which cmd.exe runs on Windows to start DOSBox (host programs, not rebuilt here).
echo "DOSBOX.BAT stand-in ran in $(dirname "$0")"
