#!/bin/sh
# Compila o substituto do equipamento SAT (sat.c) em libsatstub.so.
# Uso: stubs/Sat/build.sh [PASTA_SAIDA]   (padrão: stubs/Sat/bin). Copie a .so para a pasta do DradaRen.exe /
# SelneVex.exe ou ponha a pasta em LD_LIBRARY_PATH; os <dllmap> dos App.config apontam os nomes das DLLs dela.
set -e
AQUI=$(cd "$(dirname "$0")" && pwd)
SAIDA=${1:-$AQUI/bin}
mkdir -p "$SAIDA"
gcc -shared -fPIC -O2 -Wall -fvisibility=hidden -o "$SAIDA/libsatstub.so" "$AQUI/sat.c" -lpthread
echo "$SAIDA/libsatstub.so"
