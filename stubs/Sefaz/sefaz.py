#!/usr/bin/env python3
# Stand-in for the SEFAZ NF-e/NFC-e web services (the state tax authority's servers, layout 4.00), which
# cannot be reached from here. A small HTTP server on 127.0.0.1 that takes the SOAP 1.2 envelope the
# IDNfe stand-in posts (nfeDadosMsg holding consStatServ, enviNFe, envEvento, inutNFe or consSitNFe) and answers
# nfeResultMsg with the reply document the code reads (retConsStatServ, retEnviNFe + protNFe, retEnvEvento,
# retInutNFe, retConsSitNFe), built from what it received. State (key -> protocol, cancellations, voided
# ranges) is kept in memory only; protocol numbers are sequential. Python 3 standard library only.
# Start: python3 stubs/Sefaz/sefaz.py [port]   (default 8090)
import datetime
import sys
import threading
import time
import xml.etree.ElementTree as ET
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from xml.sax.saxutils import escape, quoteattr

NFE = 'http://www.portalfiscal.inf.br/nfe'
SOAP12 = 'http://www.w3.org/2003/05/soap-envelope'
VER_APLIC = 'SEFAZ-LOCAL-4.00'

trava = threading.Lock()
notas = {}           # chave -> {nProt, digVal, dhRecbto, cancelada, nProtCancelamento}
inutilizacoes = []   # (CNPJ, mod, serie, inicial, final, nProt)
contador = [int(time.time()) % 10 ** 9]


def agora():
    return datetime.datetime.now().astimezone().replace(microsecond=0).isoformat()


def novo_protocolo(cuf):
    # 15 digits: tipo (1) + cUF (2) + ano (2) + sequencial (10).
    contador[0] += 1
    return '1%02d%s%010d' % (int(cuf or 0), time.strftime('%y'), contador[0])


def local(elemento):
    return elemento.tag.rsplit('}', 1)[-1]


def filho(elemento, nome):
    if elemento is None:
        return None
    for e in elemento:
        if local(e) == nome:
            return e
    return None


def texto(elemento, nome, padrao=''):
    e = filho(elemento, nome)
    return (e.text or '').strip() if e is not None else padrao


def tags(*pares):
    return ''.join('<%s>%s</%s>' % (n, escape(str(v)), n) for n, v in pares if v is not None)


def status_servico(doc):
    return ('<retConsStatServ versao=%s xmlns="%s">' % (quoteattr(doc.get('versao', '4.00')), NFE) +
            tags(('tpAmb', texto(doc, 'tpAmb')), ('verAplic', VER_APLIC), ('cStat', 107),
                 ('xMotivo', 'Servico em Operacao'), ('cUF', texto(doc, 'cUF')), ('dhRecbto', agora()), ('tMed', 1)) +
            '</retConsStatServ>'), '107', '', ''


def autorizacao(doc):
    nfe = filho(doc, 'NFe')
    inf = filho(nfe, 'infNFe')
    ide = filho(inf, 'ide')
    versao = doc.get('versao', '4.00')
    dh = agora()
    chave = (inf.get('Id', '') if inf is not None else '')[3:]
    assinatura = filho(nfe, 'Signature')
    referencia = filho(filho(assinatura, 'SignedInfo'), 'Reference')
    digest = texto(referencia, 'DigestValue')
    tp_amb, cuf = texto(ide, 'tpAmb'), texto(ide, 'cUF')
    cabecalho = '<retEnviNFe versao=%s xmlns="%s">' % (quoteattr(versao), NFE)
    if len(chave) != 44 or not chave.isdigit() or not digest:
        return (cabecalho + tags(('tpAmb', tp_amb), ('verAplic', VER_APLIC), ('cStat', 225),
                                 ('xMotivo', 'Rejeicao: Falha no Schema XML do lote de NFe'), ('cUF', cuf), ('dhRecbto', dh)) +
                '</retEnviNFe>'), '225', chave, ''
    with trava:
        existente = notas.get(chave)
        if existente:
            cstat, motivo, nprot = '204', 'Rejeicao: Duplicidade de NF-e [nProt:%s][dhAut:%s]' % (
                existente['nProt'], existente['dhRecbto']), None
        else:
            cstat, motivo, nprot = '100', 'Autorizado o uso da NF-e', novo_protocolo(cuf)
            notas[chave] = {'nProt': nprot, 'digVal': digest, 'dhRecbto': dh, 'tpAmb': tp_amb,
                            'cancelada': False, 'nProtCancelamento': None}
    prot = protocolo(versao, tp_amb, chave, dh, nprot, digest, cstat, motivo)
    return (cabecalho + tags(('tpAmb', tp_amb), ('verAplic', VER_APLIC), ('cStat', 104), ('xMotivo', 'Lote processado'),
                             ('cUF', cuf), ('dhRecbto', dh)) + prot + '</retEnviNFe>'), cstat, chave, nprot or ''


def protocolo(versao, tp_amb, chave, dh, nprot, digest, cstat, motivo):
    return ('<protNFe versao=%s><infProt%s>' % (quoteattr(versao), ' Id="ID%s"' % nprot if nprot else '') +
            tags(('tpAmb', tp_amb), ('verAplic', VER_APLIC), ('chNFe', chave), ('dhRecbto', dh), ('nProt', nprot),
                 ('digVal', digest), ('cStat', cstat), ('xMotivo', motivo)) + '</infProt></protNFe>')


def recepcao_evento(doc):
    versao = doc.get('versao', '1.00')
    retornos, tp_amb, corgao, resumo = [], '', '', []
    for evento in [e for e in doc if local(e) == 'evento']:
        inf = filho(evento, 'infEvento')
        chave, tp_evento = texto(inf, 'chNFe'), texto(inf, 'tpEvento')
        tp_amb, corgao = texto(inf, 'tpAmb'), texto(inf, 'cOrgao')
        nprot_nota = texto(filho(inf, 'detEvento'), 'nProt')
        nprot, dh = None, agora()
        with trava:
            nota = notas.get(chave)
            if nota is None:
                cstat, motivo = '217', 'Rejeicao: NF-e nao consta na base de dados da SEFAZ'
            elif tp_evento == '110111' and nota['cancelada']:
                cstat, motivo = '573', 'Rejeicao: Duplicidade de Evento'
            elif tp_evento == '110111' and nprot_nota != nota['nProt']:
                cstat, motivo = '222', 'Rejeicao: Protocolo de Autorizacao de Uso difere do cadastrado'
            else:
                cstat, motivo, nprot = '135', 'Evento registrado e vinculado a NF-e', novo_protocolo(corgao)
                if tp_evento == '110111':
                    nota['cancelada'], nota['nProtCancelamento'] = True, nprot
        resumo.append((cstat, chave, nprot or ''))
        retornos.append('<retEvento versao=%s><infEvento%s>' % (quoteattr(evento.get('versao', versao)),
                                                               ' Id="ID%s"' % nprot if nprot else '') +
                        tags(('tpAmb', tp_amb), ('verAplic', VER_APLIC), ('cOrgao', corgao), ('cStat', cstat),
                             ('xMotivo', motivo), ('chNFe', chave), ('tpEvento', tp_evento),
                             ('xEvento', 'Cancelamento registrado' if tp_evento == '110111' and nprot else None),
                             ('nSeqEvento', texto(inf, 'nSeqEvento')), ('dhRegEvento', dh), ('nProt', nprot)) +
                        '</infEvento></retEvento>')
    cstat_lote, motivo_lote = ('128', 'Lote de Evento Processado') if retornos else ('215', 'Rejeicao: Falha no schema XML')
    xml = ('<retEnvEvento versao=%s xmlns="%s">' % (quoteattr(versao), NFE) +
           tags(('idLote', texto(doc, 'idLote')), ('tpAmb', tp_amb), ('verAplic', VER_APLIC), ('cOrgao', corgao),
                ('cStat', cstat_lote), ('xMotivo', motivo_lote)) + ''.join(retornos) + '</retEnvEvento>')
    cstat, chave, nprot = resumo[0] if resumo else (cstat_lote, '', '')
    return xml, cstat, chave, nprot


def inutilizacao(doc):
    inf = filho(doc, 'infInut')
    campos = {n: texto(inf, n) for n in ('tpAmb', 'cUF', 'ano', 'CNPJ', 'mod', 'serie', 'nNFIni', 'nNFFin')}
    serie, inicial, final = int(campos['serie'] or 0), int(campos['nNFIni'] or 0), int(campos['nNFFin'] or 0)
    nprot = None
    with trava:
        usadas = [c for c, n in notas.items() if c[6:20] == campos['CNPJ'] and c[20:22] == campos['mod']
                  and int(c[22:25]) == serie and inicial <= int(c[25:34]) <= final]
        if any(i[:3] == (campos['CNPJ'], campos['mod'], serie) and i[3] <= final and inicial <= i[4] for i in inutilizacoes):
            cstat, motivo = '256', 'Rejeicao: Uma NF-e da faixa ja esta inutilizada na Base de dados da SEFAZ'
        elif usadas:
            cstat, motivo = '241', 'Rejeicao: Um numero da faixa ja foi utilizado'
        else:
            cstat, motivo, nprot = '102', 'Inutilizacao de numero homologado', novo_protocolo(campos['cUF'])
            inutilizacoes.append((campos['CNPJ'], campos['mod'], serie, inicial, final, nprot))
    xml = ('<retInutNFe versao=%s xmlns="%s"><infInut%s>' % (quoteattr(doc.get('versao', '4.00')), NFE,
                                                              ' Id="ID%s"' % nprot if nprot else '') +
           tags(('tpAmb', campos['tpAmb']), ('verAplic', VER_APLIC), ('cStat', cstat), ('xMotivo', motivo),
                ('cUF', campos['cUF']), ('ano', campos['ano']), ('CNPJ', campos['CNPJ']), ('mod', campos['mod']),
                ('serie', campos['serie']), ('nNFIni', campos['nNFIni']), ('nNFFin', campos['nNFFin']),
                ('dhRecbto', agora()), ('nProt', nprot)) + '</infInut></retInutNFe>')
    return xml, cstat, (inf.get('Id', '') if inf is not None else ''), nprot or ''


def consulta_protocolo(doc):
    chave, tp_amb = texto(doc, 'chNFe'), texto(doc, 'tpAmb')
    versao = doc.get('versao', '4.00')
    with trava:
        nota = dict(notas[chave]) if chave in notas else None
    if nota is None:
        cstat, motivo, prot = '217', 'Rejeicao: NF-e nao consta na base de dados da SEFAZ', ''
    else:
        cstat, motivo = ('101', 'Cancelamento de NF-e homologado') if nota['cancelada'] else ('100', 'Autorizado o uso da NF-e')
        prot = protocolo(versao, nota['tpAmb'], chave, nota['dhRecbto'], nota['nProt'], nota['digVal'], '100',
                         'Autorizado o uso da NF-e')
    xml = ('<retConsSitNFe versao=%s xmlns="%s">' % (quoteattr(versao), NFE) +
           tags(('tpAmb', tp_amb), ('verAplic', VER_APLIC), ('cStat', cstat), ('xMotivo', motivo),
                ('cUF', chave[:2]), ('dhRecbto', agora()), ('chNFe', chave)) + prot + '</retConsSitNFe>')
    return xml, cstat, chave, nota['nProt'] if nota else ''


SERVICOS = {'consStatServ': status_servico, 'enviNFe': autorizacao, 'envEvento': recepcao_evento,
            'inutNFe': inutilizacao, 'consSitNFe': consulta_protocolo}


class Servidor(BaseHTTPRequestHandler):
    protocol_version = 'HTTP/1.1'

    def do_POST(self):
        corpo = self.rfile.read(int(self.headers.get('Content-Length') or 0))
        try:
            envelope = ET.fromstring(corpo)
            body = filho(envelope, 'Body')
            dados = body[0]
            documento = dados[0]
            servico = SERVICOS[local(documento)]
        except (ET.ParseError, IndexError, TypeError, KeyError) as ex:
            self.responder(500, '<soap:Fault><soap:Code><soap:Value>soap:Sender</soap:Value></soap:Code>'
                           '<soap:Reason><soap:Text xml:lang="pt-BR">%s</soap:Text></soap:Reason></soap:Fault>'
                           % escape('Requisicao invalida: %s %s' % (type(ex).__name__, ex)))
            return
        namespace = dados.tag[1:].split('}')[0]
        retorno, cstat, chave, nprot = servico(documento)
        sys.stderr.write('%s %s %s cStat=%s chave=%s nProt=%s\n' % (agora(), self.path, local(documento), cstat, chave, nprot))
        sys.stderr.flush()
        self.responder(200, '<nfeResultMsg xmlns="%s">%s</nfeResultMsg>' % (namespace, retorno))

    def do_GET(self):
        corpo = ('SEFAZ local: %d NF-e autorizadas, %d faixas inutilizadas\n' % (len(notas), len(inutilizacoes))).encode()
        self.send_response(200)
        self.send_header('Content-Type', 'text/plain; charset=utf-8')
        self.send_header('Content-Length', str(len(corpo)))
        self.end_headers()
        self.wfile.write(corpo)

    def responder(self, codigo, conteudo):
        corpo = ('<?xml version="1.0" encoding="utf-8"?><soap:Envelope xmlns:soap="%s" '
                 'xmlns:xsi="http://www.w3.org/2001/XMLSchema-instance" xmlns:xsd="http://www.w3.org/2001/XMLSchema">'
                 '<soap:Body>%s</soap:Body></soap:Envelope>' % (SOAP12, conteudo)).encode('utf-8')
        self.send_response(codigo)
        self.send_header('Content-Type', 'application/soap+xml; charset=utf-8')
        self.send_header('Content-Length', str(len(corpo)))
        self.end_headers()
        self.wfile.write(corpo)

    def log_message(self, formato, *args):
        pass


if __name__ == '__main__':
    porta = int(sys.argv[1]) if len(sys.argv) > 1 else 8090
    servidor = ThreadingHTTPServer(('127.0.0.1', porta), Servidor)
    sys.stderr.write('SEFAZ local em http://127.0.0.1:%d/\n' % porta)
    sys.stderr.flush()
    servidor.serve_forever()
