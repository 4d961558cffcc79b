#!/usr/bin/env bash
# Arranca un programa o ejemplo del proyecto: ./run.sh <Nombre> [argumentos]
# Levanta la base de datos si no está arriba, fija ODBCINI, LANG y DISPLAY (Xvfb si no hay pantalla)
# y ejecuta mono bin/<Nombre>.exe.
set -e
RAIZ=$(cd "$(dirname "$0")" && pwd)
"$RAIZ/db/servidor.sh"
"$RAIZ/db/registro_odbc.sh"
export ODBCINI=${ODBCINI:-$RAIZ/db/odbc.ini} LANG=es_MX.UTF-8 MONO_IOMAP=all
if [ -z "${DISPLAY:-}" ]; then
  export DISPLAY=:77
  if ! xdpyinfo -display :77 >/dev/null 2>&1; then
    rm -f /tmp/.X77-lock /tmp/.X11-unix/X77
    (Xvfb :77 -screen 0 1280x1024x24 >/dev/null 2>&1 &)
    for i in $(seq 50); do xdpyinfo -display :77 >/dev/null 2>&1 && break; sleep 0.2; done
  fi
fi
cd "$RAIZ/bin"
exec mono "$RAIZ/bin/$1.exe" "${@:2}"
