#!/usr/bin/env bash
# Instala, compila, arranca todo sobre una base nueva con los datos de las pruebas, corre las pruebas y detiene.
set -uo pipefail
cd "$(dirname "$0")"
./instalar.sh || exit 1
./detener.sh
rm -rf run/IxtaTia.db* run/correo run/rofex
./iniciar.sh tests/datos.sql || { ./detener.sh; exit 1; }
dotnet test tests/IxtaTia.Tests.csproj -nologo 2>&1 | tee run/pruebas.log
rc=${PIPESTATUS[0]}
./detener.sh
# La línea de cierre: "N passed, N failed".
sed -n 's/.*Failed: *\([0-9]*\), Passed: *\([0-9]*\).*/\2 passed, \1 failed/p' run/pruebas.log | tail -1
exit $rc
