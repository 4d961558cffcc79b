#!/usr/bin/env bash
# Escribe en el registro de Mono (~/.mono/registry) los DSN de db/odbc.ini como los deja el administrador
# de ODBC de Windows: HKCU\Software\ODBC\ODBC.INI\ODBC Data Sources (nombre del DSN = controlador) y
# HKCU\Software\ODBC\ODBC.INI\<DSN>\Driver (archivo del controlador). EvsaNor.ComponentesNetGeneral.ObtieneDSNs
# lista de ahí los DSN cuyo archivo de controlador empieza con "myodbc" (MySQL); MariaDB ocupa el lugar de
# MySQL, así que el controlador se registra como .db/odbc/myodbc8w.so, un enlace al de MariaDB, escrito
# como ruta de Windows ('\' entre carpetas), que es como el código la separa. Idempotente.
set -e
RAIZ=$(cd "$(dirname "$0")/.." && pwd)
INI=${ODBCINI:-$RAIZ/db/odbc.ini}
REG=$HOME/.mono/registry/CurrentUser/software/odbc/odbc.ini
real=$(find /usr/lib /usr/local/lib -name libmaodbc.so 2>/dev/null | head -1)
mkdir -p "$RAIZ/.db/odbc"
[ -n "$real" ] && ln -sf "$real" "$RAIZ/.db/odbc/myodbc8w.so"
mkdir -p "$REG/odbc data sources"
lista="<values>"
for dsn in $(sed -n 's/^\[\(.*\)\]$/\1/p' "$INI"); do
  driver=$(awk -v s="[$dsn]" '$0==s{a=1;next} /^\[/{a=0} a && /^Driver=/{sub(/^Driver=/,"");print;exit}' "$INI")
  lista="$lista<value name=\"$dsn\" type=\"string\">$driver</value>"
  d="$REG/$(echo "$dsn" | tr 'A-Z' 'a-z')"
  mkdir -p "$d"
  echo "<values><value name=\"Driver\" type=\"string\">$(echo "$RAIZ/.db/odbc/myodbc8w.so" | tr '/' '\\')</value></values>" >"$d/values.xml"
done
echo "$lista</values>" >"$REG/odbc data sources/values.xml"
