#!/usr/bin/env bash
# Installs from Debian what the builds, the runs and the tests need (run as root).
set -euo pipefail
export DEBIAN_FRONTEND=noninteractive
apt-get update -qq
apt-get install -y -qq \
  mono-devel mono-4.0-service xvfb xauth libgdiplus locales \
  postgresql firebird3.0-server python3 python3-aiosmtpd openssl \
  cups printer-driver-cups-pdf poppler-utils mono-csharp-shell gcc libc6-dev fonts-dejavu-core >/dev/null
if ! locale -a | grep -qi '^pt_BR.utf8$'; then
  sed -i 's/^# *pt_BR.UTF-8/pt_BR.UTF-8/' /etc/locale.gen
  locale-gen >/dev/null
fi
