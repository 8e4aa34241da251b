#!/usr/bin/env bash
# Cria (apagando o anterior) o banco PostgreSQL "BDEvleVia" do DradaRen e executa schema.sql e seed.sql.
# Conexão: bancoIp, bancoPorta, bancoUsuario e bancoSenha do ZentaTor.xml ao lado (PGHOST/PGPORT/PGUSER/PGPASSWORD
# a substituem). PASTA_DADOS (padrão /var/tmp/DradaRen) recebe os XMLs, PDFs e arquivos do contabilista.
# Uso: criar_banco.sh [pasta do DradaRen.exe compilado]
#   Com a pasta, compila e executa PrepararBanco.cs nela: grava o parâmetro 5 (versão simplificada do
#   DradaRen.exe) e, se SENHA_SUPORTE estiver definida, o usuário SUPORTE pelo UsuarioService do próprio código.
set -euo pipefail
pasta="$(cd "$(dirname "$0")" && pwd)"
zentator="$pasta/../ZentaTor.xml"

ler() { sed -n "s:.*<$1>\(.*\)</$1>.*:\1:p" "$zentator" | head -n 1; }

export PGHOST="${PGHOST:-$(ler bancoIp)}"
export PGPORT="${PGPORT:-$(ler bancoPorta)}"
export PGUSER="${PGUSER:-$(ler bancoUsuario)}"
export PGPASSWORD="${PGPASSWORD:-$(ler bancoSenha)}"
PASTA_DADOS="${PASTA_DADOS:-/var/tmp/DradaRen}"

mkdir -p "$PASTA_DADOS/XML" "$PASTA_DADOS/PDFs" "$PASTA_DADOS/CONTABILISTA" "$PASTA_DADOS/Backup"
# O backup do fechamento do dia executa {caminhoPostgre}\bin\pg_dump.exe (caminhoPostgre do ZentaTor.xml aponta
# para $PASTA_DADOS/PostgreSQL): liga esse nome ao pg_dump do PostgreSQL do Debian.
mkdir -p "$PASTA_DADOS/PostgreSQL/bin"
ln -sfn "$(ls -d /usr/lib/postgresql/*/bin/pg_dump | sort -V | tail -n 1)" "$PASTA_DADOS/PostgreSQL/bin/pg_dump.exe"

psql -v ON_ERROR_STOP=1 -q -d postgres \
  -c 'drop database if exists "BDEvleVia" with (force)' \
  -c 'create database "BDEvleVia"'
psql -v ON_ERROR_STOP=1 -q -d BDEvleVia -f "$pasta/schema.sql"
psql -v ON_ERROR_STOP=1 -q -d BDEvleVia -v pasta_dados="$PASTA_DADOS" -f "$pasta/seed.sql"
echo "Banco \"BDEvleVia\" criado em $PGHOST:$PGPORT"

if [ $# -ge 1 ]; then
  saida="$(cd "$1" && pwd)"
  mcs -nologo -out:"$saida/PrepararBanco.exe" -r:"$saida/DradaRen.exe" -r:"$saida/MineTra.dll" "$pasta/PrepararBanco.cs"
  cp -f "$saida/DradaRen.exe.config" "$saida/PrepararBanco.exe.config" 2>/dev/null || true
  (cd "$saida" && MONO_IOMAP=all LANG=pt_BR.UTF-8 mono PrepararBanco.exe)
fi
