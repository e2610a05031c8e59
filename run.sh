#!/bin/bash
# Starts EldaNex: builds it when needed, creates EldaNex.db from db/schema.sql when it is missing,
# and runs it under Mono on a display (Xvfb when there is none). Run from anywhere; it works in
# the project's root, where config.xml points.
set -e
cd "$(dirname "$0")"
EXE=bin/Debug/net48/EldaNex.exe
if [ ! -f "$EXE" ] || [ -n "$(find src stubs EldaNex.csproj -newer "$EXE" -print -quit)" ]; then
  dotnet build -nologo -v q EldaNex.csproj
fi
[ -f EldaNex.db ] || sqlite3 EldaNex.db < db/schema.sql
mkdir -p files/input files/output files/report "$HOME/.fonts"
# The PDF writers load micross.ttf from the fonts folder: a Thai TrueType font stands in for it.
[ -f "$HOME/.fonts/micross.ttf" ] || cp /usr/share/fonts/truetype/tlwg/Loma.ttf "$HOME/.fonts/micross.ttf"
# The forms' Microsoft Sans Serif is drawn with that Thai font too (fonts.conf).
export FONTCONFIG_FILE="$PWD/fonts.conf"
export MONO_IOMAP=all
# No X input method: Mono's XIM set-up crashed now and then under Xvfb (in XCreateIC).
export MONO_WINFORMS_XIM_STYLE=disabled
if [ -z "$DISPLAY" ]; then
  exec xvfb-run -a -s "-screen 0 1280x1024x24" mono "$EXE"
fi
exec mono "$EXE"
