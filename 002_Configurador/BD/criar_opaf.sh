#!/bin/bash
# Cria o banco Firebird OPaf do Configurador onde o OPaf.ini ([Caixa] Database) aponta, com o
# usuário e a senha de [Caixa], a partir de BD/OPaf.sql. Um banco já existente é recriado.
# Requer o firebird3.0-server rodando em 127.0.0.1 (/etc/init.d/firebird3.0 start).
# Uso: criar_opaf.sh [caminho/OPaf.ini]
set -euo pipefail
DIR=$(cd "$(dirname "$0")" && pwd)
INI=${1:-$DIR/../OPaf.ini}

valor() { sed -n "/^\[$1\]/,/^\[/p" "$INI" | tr -d '\r' | grep -i "^$2=" | head -1 | cut -d= -f2-; }
BANCO=$(valor Caixa Database)
USUARIO=$(valor Caixa user)
SENHA=$(valor Caixa pass)

# Aguarda o servidor aceitar conexões (logo depois de iniciado)
for _ in $(seq 40); do (exec 3<>/dev/tcp/127.0.0.1/3050) 2>/dev/null && break; sleep 0.5; done

# ISC_USER / ISC_PASSWORD do SYSDBA deste servidor
. /etc/firebird/3.0/SYSDBA.password
SYS=(-q -user "$ISC_USER" -password "$ISC_PASSWORD")

if [ -e "$BANCO" ]; then
    echo "DROP DATABASE;" | isql-fb "${SYS[@]}" "127.0.0.1:$BANCO"
fi

isql-fb "${SYS[@]}" <<SQL
CREATE DATABASE '127.0.0.1:$BANCO' DEFAULT CHARACTER SET UTF8;
SQL

isql-fb "${SYS[@]}" -ch UTF8 "127.0.0.1:$BANCO" -i "$DIR/OPaf.sql"

if [ "${USUARIO^^}" != "SYSDBA" ]; then
    isql-fb "${SYS[@]}" "127.0.0.1:$BANCO" <<SQL
CREATE OR ALTER USER $USUARIO PASSWORD '$SENHA';
GRANT ALL ON EN0600 TO USER $USUARIO;
GRANT ALL ON EN0670 TO USER $USUARIO;
COMMIT;
SQL
fi
echo "Banco OPaf criado em $BANCO"
