#!/usr/bin/env bash
# Arranca el servidor MariaDB del proyecto si no está arriba (carpeta de datos propia, socket y puerto
# de loopback, lower_case_table_names=1, y en los literales la diagonal inversa es un carácter más, como
# en SQL Server) y carga db/<base>.sql en cada base que aún no existe, y después
# db/datos/<base>.sql si lo hay (los datos propios de una base que comparte su esquema con otras).
# Con --reiniciar borra y vuelve a cargar todas las bases. No instala nada.
# PSDB_PORT y PSDB_DIR cambian el puerto y la carpeta (db/odbc.ini usa 3307).
set -e
RAIZ=$(cd "$(dirname "$0")/.." && pwd)
PUERTO=${PSDB_PORT:-3307}
CARPETA=${PSDB_DIR:-$RAIZ/.db}
SOCK=$CARPETA/mysqld.sock
cli() { mariadb --no-defaults --socket="$SOCK" -uroot "$@"; }
if ! mariadb-admin --no-defaults --socket="$SOCK" -uroot ping >/dev/null 2>&1; then
  if [ ! -d "$CARPETA/datos/mysql" ]; then
    mkdir -p "$CARPETA/datos"
    mariadb-install-db --no-defaults --datadir="$CARPETA/datos" --user="$(whoami)" \
      --auth-root-authentication-method=normal --skip-test-db >"$CARPETA/install.log" 2>&1
  fi
  mariadbd --no-defaults --datadir="$CARPETA/datos" --socket="$SOCK" --port="$PUERTO" \
    --bind-address=127.0.0.1 --lower_case_table_names=1 --user="$(whoami)" --sql-mode=NO_BACKSLASH_ESCAPES \
    --character-set-server=utf8mb4 --collation-server=utf8mb4_general_ci \
    --pid-file="$CARPETA/mysqld.pid" --log-error="$CARPETA/error.log" >/dev/null 2>&1 &
  for i in $(seq 60); do
    mariadb-admin --no-defaults --socket="$SOCK" -uroot ping >/dev/null 2>&1 && break
    sleep 0.5
  done
  cli -e "CREATE USER IF NOT EXISTS 'pventa'@'127.0.0.1' IDENTIFIED BY 'pventa';
          GRANT ALL ON *.* TO 'pventa'@'127.0.0.1' WITH GRANT OPTION; FLUSH PRIVILEGES;"
fi
for f in "$RAIZ"/db/*.sql; do
  base=$(basename "$f" .sql)
  if [ "$1" = "--reiniciar" ] || [ -z "$(cli -N -e "SHOW DATABASES LIKE '$base'")" ]; then
    cli -e "DROP DATABASE IF EXISTS \`$base\`; CREATE DATABASE \`$base\`;"
    cli "$base" <"$f"
    if [ -f "$RAIZ/db/datos/$base.sql" ]; then cli "$base" <"$RAIZ/db/datos/$base.sql"; fi
  fi
done
