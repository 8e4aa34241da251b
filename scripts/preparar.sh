#!/usr/bin/env bash
# Starts the local servers the programs and tests talk to and creates their databases.
set -euo pipefail
cd "$(dirname "$0")/.."
pg_ctlcluster 15 main start 2>/dev/null || true
su postgres -c "psql -q -c \"alter user postgres password 'postgres'\""
bash 005_DradaRen/db/criar_banco.sh
# a second, empty cluster on 5433 for the installer's own database run
pg_lsclusters -h | grep -q '^15 *instalador' || pg_createcluster 15 instalador -p 5433 >/dev/null
pg_ctlcluster 15 instalador start 2>/dev/null || true
su postgres -c "psql -p 5433 -q -c \"alter user postgres password 'postgres'\""
/etc/init.d/firebird3.0 start
bash 002_Configurador/BD/criar_opaf.sh
# DrabeTo's printer: CUPS with a PDF queue (pages land in /var/spool/cups-pdf/$USER/)
sed -i 's|^Out .*|Out /var/spool/cups-pdf/${USER}|' /etc/cups/cups-pdf.conf
pgrep -x cupsd >/dev/null || /usr/sbin/cupsd
for i in $(seq 20); do lpstat -r >/dev/null 2>&1 && break; sleep 0.5; done
lpadmin -p DrabeToPDF -E -v cups-pdf:/ -P /usr/share/ppd/cups-pdf/CUPS-PDF_opt.ppd && lpadmin -d DrabeToPDF
