#!/usr/bin/env bash
# Cria o certificado A1 de teste do DradaRen: RSA 2048 autoassinado, CN "razão social:CNPJ" (CNPJ da empresa do
# seed), validade de um ano; exporta o PFX, importa-o (com a chave privada) no repositório LocalMachine\My do Mono,
# onde CertificadoDigital e ServicosA1 o procuram pelo número de série, e o seleciona em configuracao_servico do
# banco "BDEvleVia" (certificado_serial, certificado_data_expiracao, tipo_a3 = false). Mostra o número de série.
# Os PEM ficam na pasta de saída para o substituto do token A3 (stubs/TokenA3) assinar com a mesma chave.
# Uso: scripts/certificado.sh [pasta de saída]   (padrão $PASTA_CERTIFICADO ou /var/tmp/DradaRen/certificado)
# Variáveis: CNPJ (11222333000181), SENHA_PFX (1234); conexão PGHOST/PGPORT/PGUSER/PGPASSWORD ou ZentaTor.xml do 005.
set -euo pipefail
raiz="$(cd "$(dirname "$0")/.." && pwd)"
zentator="$raiz/005_DradaRen/ZentaTor.xml"
pasta="${1:-${PASTA_CERTIFICADO:-/var/tmp/DradaRen/certificado}}"
CNPJ="${CNPJ:-11222333000181}"
SENHA_PFX="${SENHA_PFX:-1234}"

ler() { sed -n "s:.*<$1>\(.*\)</$1>.*:\1:p" "$zentator" | head -n 1; }
export PGHOST="${PGHOST:-$(ler bancoIp)}"
export PGPORT="${PGPORT:-$(ler bancoPorta)}"
export PGUSER="${PGUSER:-$(ler bancoUsuario)}"
export PGPASSWORD="${PGPASSWORD:-$(ler bancoSenha)}"

mkdir -p "$pasta"
cd "$pasta"

# Um certificado de teste anterior sai do repositório antes de entrar o novo.
if [ -f certificado.pem ]; then
  # certmgr identifica o certificado pelo hash SHA-256 do tbsCertificate ("Unique Hash" de certmgr -list).
  anterior="$(openssl asn1parse -in certificado.pem -strparse 4 -noout -out /dev/stdout | openssl dgst -sha256 -r | cut -c1-64 | tr 'a-f' 'A-F')"
  certmgr -del -c -m My "$anterior" >/dev/null 2>&1 || true
fi

# O Mono perde o zero à esquerda de d, p, q, dp, dq ou qinv e então não liga a chave ao certificado do
# repositório (HasPrivateKey falso): gera a chave de novo até todos terem o tamanho cheio.
chave_completa() {
  openssl rsa -in "$1" -noout -text 2>/dev/null | awk '
    /^[A-Za-z]/ { if (nome != "") tam[nome] = n; nome = $1; n = 0; inicio = 1; next }
    { gsub(/[ :]/, ""); for (i = 1; i < length($0); i += 2) { if (inicio && substr($0, i, 2) == "00") { inicio = 0; continue } inicio = 0; n++ } }
    END { tam[nome] = n; exit !(tam["privateExponent:"] == 256 && tam["prime1:"] == 128 && tam["prime2:"] == 128 &&
                                tam["exponent1:"] == 128 && tam["exponent2:"] == 128 && tam["coefficient:"] == 128) }'
}
until openssl genpkey -algorithm RSA -pkeyopt rsa_keygen_bits:2048 -out chave.pem 2>/dev/null && chave_completa chave.pem; do :; done

# Número de série positivo de 16 bytes sem zero à esquerda: o texto do openssl é o mesmo de X509Certificate2.SerialNumber.
serial="$(printf '%02X' $((16 + RANDOM % 112)))$(openssl rand -hex 15 | tr 'a-f' 'A-F')"
openssl req -x509 -new -key chave.pem -sha256 -days 365 -set_serial "0x$serial" \
  -subj "/C=BR/O=ICP-Brasil/OU=Certificado A1 de teste/CN=EMPRESA DE TESTE LTDA:$CNPJ" \
  -addext "keyUsage=critical,digitalSignature,nonRepudiation,keyEncipherment" \
  -out certificado.pem
# PKCS#12 com 3DES/SHA1, que o Mono lê (o padrão AES/PBKDF2 do OpenSSL 3 ele não lê).
openssl pkcs12 -export -in certificado.pem -inkey chave.pem -name "EMPRESA DE TESTE LTDA:$CNPJ" \
  -keypbe PBE-SHA1-3DES -certpbe PBE-SHA1-3DES -macalg sha1 -passout "pass:$SENHA_PFX" -out certificado.pfx

certmgr -add -c -m -p "$SENHA_PFX" My certificado.pfx >/dev/null
certmgr -importKey -c -m -p "$SENHA_PFX" My certificado.pfx >/dev/null

vencimento="$(date -d "$(openssl x509 -in certificado.pem -noout -enddate | sed 's/notAfter=//')" '+%Y-%m-%d %H:%M:%S')"
psql -v ON_ERROR_STOP=1 -q -d BDEvleVia -v serial="$serial" -v vencimento="$vencimento" <<'SQL'
update configuracao_servico
   set certificado_serial = :'serial',
       certificado_data_expiracao = cast(:'vencimento' as timestamp),
       tipo_a3 = false;
SQL

echo "$serial" > serial.txt
echo "Certificado A1 de teste em $pasta (PFX: certificado.pfx, senha $SENHA_PFX), vence em $vencimento"
echo "Número de série: $serial"
