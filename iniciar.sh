#!/usr/bin/env bash
# Compila y arranca el sitio (http://127.0.0.1:8080/), el servicio web (/WebIxtaTia/Service1.asmx)
# y los stand-ins: SQL Server (stubs/sqlserver), ROFEX (/rofex, stubs/rofex) y el correo (aiosmtpd).
# Uso: ./iniciar.sh [datos.sql ...]   (los archivos de datos se cargan sólo si la base run/IxtaTia.db es nueva)
set -euo pipefail
cd "$(dirname "$0")"
raiz=$PWD
mkdir -p run/correo/tmp run/correo/new run/correo/cur
[ -d run/rofex ] || cp -r stubs/rofex/datos run/rofex
dotnet build IxtaTia.slnx -v q -nologo > run/build.log || { cat run/build.log; exit 1; }
# El formulario de contacto envía por mail.portal-noticias.example: ese nombre apunta a esta máquina.
grep -q "mail.portal-noticias.example" /etc/hosts || echo "127.0.0.1 mail.portal-noticias.example" >> /etc/hosts
# integrated security=SSPI pasa por GSSAPI (gss-ntlmssp); el stand-in no comprueba las credenciales.
echo "IXTATIA:ixtatia:ixtatia" > run/ntlm_user
export NTLM_USER_FILE=$raiz/run/ntlm_user MONO_IOMAP=all
datos=()
for f in "$@"; do datos+=(--datos "$f"); done
nohup dotnet stubs/sqlserver/bin/Debug/net10.0/SqlServerStandIn.dll --db run/IxtaTia.db --schema db/IxtaTia.sql "${datos[@]}" > run/sqlserver.log 2>&1 &
echo $! > run/sqlserver.pid
nohup /usr/bin/python3 -m aiosmtpd -n -l 127.0.0.1:25 -c aiosmtpd.handlers.Mailbox run/correo > run/smtp.log 2>&1 &
echo $! > run/smtp.pid
nohup fastcgi-mono-server4 --socket=tcp:127.0.0.1:9000 \
    --applications=/:$raiz/IxtaTia,/WebIxtaTia:$raiz/WebIxtaTia,/rofex:$raiz/stubs/rofex > run/mono.log 2>&1 &
echo $! > run/mono.pid
nginx -p "$raiz/" -c nginx.conf
for i in $(seq 60); do
    curl -sf -o /dev/null http://127.0.0.1:8080/_Default.aspx && break
    sleep 1
done
echo "Sitio:        http://127.0.0.1:8080/_Default.aspx"
echo "Servicio web: http://127.0.0.1:8080/WebIxtaTia/Service1.asmx"
echo "Correo recibido en: $raiz/run/correo/new"
