#!/usr/bin/env bash
# Starts the local servers the programs and tests talk to and creates their databases.
set -euo pipefail
cd "$(dirname "$0")/.."
pg_ctlcluster 15 main start 2>/dev/null || true
su postgres -c "psql -q -c \"alter user postgres password 'postgres'\""
bash 005_DradaRen/db/criar_banco.sh
/etc/init.d/firebird3.0 start
bash 002_Configurador/BD/criar_opaf.sh
