#!/usr/bin/env bash
# Instala lo que el proyecto necesita en una máquina Debian limpia (como root) y restaura NuGet y npm.
set -euo pipefail
cd "$(dirname "$0")"
paquetes="mono-complete mono-fastcgi-server4 nginx-light gss-ntlmssp python3-aiosmtpd"
if ! dpkg -s $paquetes > /dev/null 2>&1; then
    apt-get update -qq
    DEBIAN_FRONTEND=noninteractive apt-get install -y -qq $paquetes > /dev/null
fi
(cd IxtaTia && npm install --no-audit --no-fund --silent)
dotnet restore IxtaTia.slnx -v q
