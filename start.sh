#!/usr/bin/env bash
# Starts pellania as its users start it: builds what is missing or out of date, starts the
# stand-ins under stubs/ on the ports of pellania/App.config (all on 127.0.0.1), runs
# `MONO_IOMAP=all mono pellania.exe` in pellania/bin/Debug, and stops the stand-ins when the
# program exits. Needs a display (e.g. `xvfb-run -a ./start.sh`).
#   CARD_OUT      file the card stand-in writes each transfer to     (default /tmp/pellania-card.bin)
#   WEATHER_DATA  places of the weather stand-in (see its README)    (default: a small file made here)
#   MAIL_DIR      where the mail stand-in keeps the mails             (default /tmp/pellania-mails)
#   UPDATE_DIR    folder the update stand-in serves (see its README)  (default /tmp/pellania-update)
set -euo pipefail
root="$(cd "$(dirname "$0")" && pwd)"
cd "$root"
bin=pellania/bin/Debug
config=pellania/App.config

# Build when an output is missing or a source is newer than the last build.
projects=(pellania/pellania.csproj stubs/CardSimulator/CardSimulator.csproj
          stubs/WeatherService/WeatherService.csproj stubs/MailServer/MailServer.csproj)
outputs=("$bin/pellania.exe" stubs/CardSimulator/bin/Debug/CardSimulator.exe
         stubs/WeatherService/bin/Debug/WeatherService.exe stubs/MailServer/bin/Debug/MailServer.exe)
stamp=$bin/.built
need=0
for o in "${outputs[@]}" "$stamp"; do [ -e "$o" ] || need=1; done
if [ $need = 0 ] && [ -n "$(find LED* pellania stubs -path '*/bin' -prune -o -path '*/obj' -prune -o \
     -newer "$stamp" -type f -print -quit)" ]; then need=1; fi
if [ $need = 1 ]; then
  for p in "${projects[@]}"; do dotnet build "$p" -v q -nologo; done
  touch "$stamp"
fi

setting() { sed -n "s/.*key=\"$1\" value=\"\([^\"]*\)\".*/\1/p" "$config"; }
port_of() { sed -n 's#.*://[^:/]*:\([0-9]*\)/.*#\1#p'; }
weather_port=$(setting WeatherServiceUrl | port_of)
update_port=$(port_of < pellania/res/download/led-ecs.txt)

pids=()
stop() { for p in "${pids[@]}"; do kill "$p" 2>/dev/null || true; done; }
trap stop EXIT

mono stubs/CardSimulator/bin/Debug/CardSimulator.exe --udp "$(setting UdpBroadcastPort)" \
  --tcp-server "$(setting WifiCardPort)" --tcp-client "$(setting ServerListenPort)" \
  --address 1 --out "${CARD_OUT:-/tmp/pellania-card.bin}" & pids+=($!)

if [ -z "${WEATHER_DATA:-}" ]; then
  WEATHER_DATA=/tmp/pellania-weather.tsv
  [ -e "$WEATHER_DATA" ] || printf '%s\t%s\t%s\t%s\t%s\t%s\t%s\t%s\n' \
    Guangdong Shenzhen "" Sunny "20~28" South "Level 3" "70%" > "$WEATHER_DATA"
fi
mono stubs/WeatherService/bin/Debug/WeatherService.exe "$weather_port" "$WEATHER_DATA" & pids+=($!)

mkdir -p "${MAIL_DIR:=/tmp/pellania-mails}"
mono stubs/MailServer/bin/Debug/MailServer.exe "$(setting MailPort)" "$MAIL_DIR" & pids+=($!)

mkdir -p "${UPDATE_DIR:=/tmp/pellania-update}"
python3 -m http.server "$update_port" --bind 127.0.0.1 --directory "$UPDATE_DIR" >/dev/null 2>&1 & pids+=($!)

export NATIVEWIFI_DATA="$root/stubs/NativeWifi/adapters.txt"
cd "$bin"
# A language switch restarts the program (Application.Restart): a new mono process that outlives
# this one. The stand-ins stay until no process of this run (marked PELLANIA_RUN) is left.
PELLANIA_RUN=$$ MONO_IOMAP=all mono pellania.exe
while grep -qsxz "PELLANIA_RUN=$$" /proc/[0-9]*/environ; do sleep 1; done
