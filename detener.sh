#!/usr/bin/env bash
# Detiene lo que iniciar.sh arrancó.
cd "$(dirname "$0")"
[ -f run/nginx.pid ] && nginx -p "$PWD/" -c nginx.conf -s stop 2> /dev/null
for p in mono sqlserver smtp; do
    [ -f run/$p.pid ] && kill "$(cat run/$p.pid)" 2> /dev/null
    rm -f run/$p.pid
done
true
