#!/usr/bin/env bash
# Starts the local servers the programs and tests talk to and creates their databases.
set -euo pipefail
cd "$(dirname "$0")/.."
bash stubs/Sat/build.sh   # the SAT stand-in DradaRen's build copies beside DradaRen.exe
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
# DradaRen's outside servers: the SEFAZ stand-in, the SMTP sink and the A1 test certificate
mkdir -p /var/tmp/DradaRen/emails/cur /var/tmp/DradaRen/emails/new /var/tmp/DradaRen/emails/tmp
ss -ltn | grep -q ':8090 ' || (setsid python3 stubs/Sefaz/sefaz.py 8090 >/var/tmp/DradaRen/sefaz.log 2>&1 &)
ss -ltn | grep -q ':2525 ' || (setsid /usr/bin/python3 -m aiosmtpd -n -l 127.0.0.1:2525 -c aiosmtpd.handlers.Mailbox /var/tmp/DradaRen/emails >/var/tmp/DradaRen/smtp.log 2>&1 &)
bash scripts/certificado.sh >/dev/null
