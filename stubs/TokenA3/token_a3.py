#!/usr/bin/env python3
# Stand-in for the A3 certificate program (the outside helper that drives the smart card / USB token), which does
# not exist here. It answers the MineTra file commands (MineTra.Comandos, written by MineTra.Funcoes.
# GetRetornoIntegracaoA3): each {dir}ENTRADA/{id}-{NOME}.JSON (JSON of the ComandoIntegracao: numeroSerial, conteudo,
# codigoOperacao, nomeOperacao) is answered in {dir}SAIDA/{id}-{NOME}.JSON with the raw result text:
#   ASSINATURA_XML     conteudo = JSON of DadosEnvio {xml, tagAssinatura}: the XML with an enveloped XML-DSig
#                      signature (RSA-SHA1, C14N 1.0, SHA-1 digest, X509Certificate in KeyInfo) of the element
#                      tagAssinatura, appended to that element's parent, as CertificadoUtils does for A1;
#   OBTENCAO_DATA      the certificate's expiry date, "dd/MM/yyyy HH:mm:ss" (local time), parsed as pt-BR;
#   AUTORIZACAO, CONSULTA_PROTOCOLO, INUTILIZACAO, RECEPCAO_EVENTO, STATUS_SERVICO
#                      conteudo = {url, acao, envelope, timeOut} (IDNfe ServicosA3): the SOAP envelope posted to
#                      url (client certificate on https) and the response body as text.
# The token's certificate is the test A1 one made by scripts/certificado.sh (certificado.pem + chave.pem); a command
# for another serial number, or one that fails, gets an empty answer (the caller reports the failure).
# Needs python3 (standard library) and the openssl program. Runs until killed.
# Start: python3 stubs/TokenA3/token_a3.py DIRETORIO_INTEGRACAO [PASTA_CERTIFICADO (/var/tmp/DradaRen/certificado)]
import base64
import datetime
import hashlib
import json
import os
import re
import ssl
import subprocess
import sys
import time
import urllib.error
import urllib.request
from xml.dom import minidom

DSIG = 'http://www.w3.org/2000/09/xmldsig#'
C14N = 'http://www.w3.org/TR/2001/REC-xml-c14n-20010315'
SEFAZ = ('AUTORIZACAO.JSON', 'CONSULTA_PROTOCOLO.JSON', 'INUTILIZACAO.JSON', 'RECEPCAO_EVENTO.JSON', 'STATUS_SERVICO.JSON')


def log(mensagem):
    sys.stderr.write('%s %s\n' % (datetime.datetime.now().strftime('%H:%M:%S'), mensagem))
    sys.stderr.flush()


class Certificado:
    def __init__(self, pasta):
        self.arquivo = os.path.join(pasta, 'certificado.pem')
        self.chave = os.path.join(pasta, 'chave.pem')
        self.serial = self.openssl('x509', '-in', self.arquivo, '-noout', '-serial').decode().strip().split('=')[1]
        fim = self.openssl('x509', '-in', self.arquivo, '-noout', '-enddate').decode().strip().split('=')[1]
        self.vencimento = datetime.datetime.strptime(fim, '%b %d %H:%M:%S %Y GMT').replace(
            tzinfo=datetime.timezone.utc).astimezone()
        pem = open(self.arquivo).read()
        self.der64 = ''.join(pem.split('-----')[2].split())

    @staticmethod
    def openssl(*argumentos, entrada=None):
        return subprocess.run(('openssl',) + argumentos, input=entrada, stdout=subprocess.PIPE, check=True).stdout

    def confere(self, serial):
        return (serial or '').strip().upper().lstrip('0') == self.serial.upper().lstrip('0')

    def assinar(self, dados):
        return base64.b64encode(self.openssl('dgst', '-sha1', '-sign', self.chave, entrada=dados)).decode()


def escapar(texto, atributo=False):
    texto = texto.replace('&', '&amp;').replace('<', '&lt;')
    if atributo:
        return texto.replace('"', '&quot;').replace('\t', '&#x9;').replace('\n', '&#xA;').replace('\r', '&#xD;')
    return texto.replace('>', '&gt;').replace('\r', '&#xD;')


def namespaces(elemento):
    """Namespaces em escopo no elemento (prefixo '' = padrão)."""
    cadeia = []
    while elemento is not None and elemento.nodeType == elemento.ELEMENT_NODE:
        cadeia.insert(0, elemento)
        elemento = elemento.parentNode
    escopo = {}
    for e in cadeia:
        for nome, valor in e.attributes.items():
            if nome == 'xmlns' or nome.startswith('xmlns:'):
                escopo[nome[6:]] = valor
    return escopo


def canonizar(elemento, renderizados=None, assinatura=None):
    """C14N 1.0 inclusiva, sem comentários, do elemento e descendentes (sem a assinatura envelopada)."""
    escopo = namespaces(elemento) if renderizados is None else dict(renderizados)
    if renderizados is not None:
        for nome, valor in elemento.attributes.items():
            if nome == 'xmlns' or nome.startswith('xmlns:'):
                escopo[nome[6:]] = valor
    renderizados = renderizados or {}
    declaracoes = []
    for prefixo in sorted(escopo):
        uri = escopo[prefixo]
        if prefixo == '' and uri == '':
            if renderizados.get('', ''):
                declaracoes.append(' xmlns=""')
        elif renderizados.get(prefixo) != uri:
            declaracoes.append(' xmlns%s="%s"' % (':' + prefixo if prefixo else '', escapar(uri, True)))
    atributos = sorted((a for a in elemento.attributes.values() if not (a.name == 'xmlns' or a.name.startswith('xmlns:'))),
                       key=lambda a: (a.namespaceURI or '', a.localName))
    partes = ['<', elemento.tagName] + declaracoes
    partes += [' %s="%s"' % (a.name, escapar(a.value, True)) for a in atributos] + ['>']
    for filho in elemento.childNodes:
        if filho.nodeType == filho.ELEMENT_NODE:
            if filho is not assinatura:
                partes.append(canonizar(filho, escopo, assinatura))
        elif filho.nodeType in (filho.TEXT_NODE, filho.CDATA_SECTION_NODE):
            partes.append(escapar(filho.data))
        elif filho.nodeType == filho.PROCESSING_INSTRUCTION_NODE:
            partes.append('<?%s%s?>' % (filho.target, ' ' + filho.data if filho.data else ''))
    partes += ['</', elemento.tagName, '>']
    return ''.join(partes)


def assinar_xml(certificado, xml, tag):
    documento = minidom.parseString(xml.encode('utf-8'))
    elementos = documento.getElementsByTagName(tag)
    if len(elementos) != 1:
        raise ValueError('tag de assinatura %s ausente ou repetida' % tag)
    elemento = elementos[0]
    identificador = elemento.getAttribute('Id')
    referenciado = elemento if identificador else documento.documentElement
    assinatura = minidom.parseString(
        ('<Signature xmlns="%s"><SignedInfo><CanonicalizationMethod Algorithm="%s"/>'
         '<SignatureMethod Algorithm="%srsa-sha1"/><Reference URI="%s"><Transforms>'
         '<Transform Algorithm="%senveloped-signature"/><Transform Algorithm="%s"/></Transforms>'
         '<DigestMethod Algorithm="%ssha1"/><DigestValue/></Reference></SignedInfo><SignatureValue/>'
         '<KeyInfo><X509Data><X509Certificate>%s</X509Certificate></X509Data></KeyInfo></Signature>')
        % (DSIG, C14N, DSIG, '#' + escapar(identificador, True) if identificador else '', DSIG, C14N, DSIG,
           certificado.der64)).documentElement
    assinatura = documento.importNode(assinatura, True)
    elemento.parentNode.appendChild(assinatura)
    digest = hashlib.sha1(canonizar(referenciado, assinatura=assinatura).encode('utf-8')).digest()
    assinatura.getElementsByTagName('DigestValue')[0].appendChild(documento.createTextNode(base64.b64encode(digest).decode()))
    signed_info = assinatura.getElementsByTagName('SignedInfo')[0]
    valor = certificado.assinar(canonizar(signed_info).encode('utf-8'))
    assinatura.getElementsByTagName('SignatureValue')[0].appendChild(documento.createTextNode(valor))
    declaracao = re.match(r'\s*(<\?xml[^>]*\?>)', xml)
    return (declaracao.group(1) if declaracao else '') + documento.documentElement.toxml()


def transmitir(certificado, dados):
    requisicao = urllib.request.Request(dados['url'], data=dados['envelope'].encode('utf-8'), method='POST', headers={
        'Content-Type': 'application/soap+xml; charset=utf-8; action="%s"' % dados.get('acao', '')})
    contexto = None
    if dados['url'].lower().startswith('https'):
        contexto = ssl.create_default_context()
        contexto.load_cert_chain(certificado.arquivo, certificado.chave)
    tempo = (dados.get('timeOut') or 30000) / 1000.0
    try:
        with urllib.request.urlopen(requisicao, timeout=tempo, context=contexto) as resposta:
            return resposta.read().decode('utf-8')
    except urllib.error.HTTPError as erro:
        # Uma falha SOAP (HTTP 500) também é resposta do serviço.
        return erro.read().decode('utf-8')


def atender(certificado, comando, nome):
    if not certificado.confere(comando.get('numeroSerial')):
        raise ValueError('certificado %s não está no token (token: %s)' % (comando.get('numeroSerial'), certificado.serial))
    if nome == 'ASSINATURA_XML.JSON':
        dados = json.loads(comando['conteudo'])
        return assinar_xml(certificado, dados['xml'], dados['tagAssinatura'])
    if nome == 'OBTENCAO_DATA.JSON':
        return certificado.vencimento.strftime('%d/%m/%Y %H:%M:%S')
    if nome in SEFAZ:
        return transmitir(certificado, json.loads(comando['conteudo']))
    raise ValueError('comando desconhecido: %s' % nome)


def processar(diretorio, certificado):
    entrada, saida = os.path.join(diretorio, 'ENTRADA'), os.path.join(diretorio, 'SAIDA')
    for arquivo in sorted(os.listdir(entrada)):
        caminho = os.path.join(entrada, arquivo)
        if not arquivo.upper().endswith('.JSON') or not os.path.isfile(caminho):
            continue
        try:
            with open(caminho, encoding='utf-8-sig') as origem:
                comando = json.load(origem)
        except (ValueError, OSError):
            if time.time() - os.path.getmtime(caminho) < 2:
                continue  # ainda sendo gravado
            comando = {}
        nome = comando.get('nomeOperacao') or arquivo.split('-', 1)[-1]
        try:
            resposta = atender(certificado, comando, nome.upper())
            log('%s atendido (%d caracteres)' % (arquivo, len(resposta)))
        except Exception as erro:
            resposta = ''
            log('%s falhou: %s: %s' % (arquivo, type(erro).__name__, erro))
        temporario = os.path.join(saida, '.' + arquivo + '.tmp')
        with open(temporario, 'w', encoding='utf-8') as destino:
            destino.write(resposta)
        os.replace(temporario, os.path.join(saida, arquivo))
        os.remove(caminho)


def main():
    if len(sys.argv) < 2:
        sys.exit('uso: token_a3.py DIRETORIO_INTEGRACAO [PASTA_CERTIFICADO]')
    diretorio = sys.argv[1]
    certificado = Certificado(sys.argv[2] if len(sys.argv) > 2 else '/var/tmp/DradaRen/certificado')
    for pasta in ('ENTRADA', 'SAIDA'):
        os.makedirs(os.path.join(diretorio, pasta), exist_ok=True)
    log('token A3 local: certificado %s (vence %s), diretório %s' % (
        certificado.serial, certificado.vencimento.strftime('%d/%m/%Y %H:%M:%S'), diretorio))
    while True:
        processar(diretorio, certificado)
        time.sleep(0.2)


if __name__ == '__main__':
    main()
