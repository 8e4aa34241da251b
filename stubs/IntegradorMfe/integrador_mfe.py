#!/usr/bin/env python3
"""Substituto do Integrador MF-e (Ceará) e do Validador Fiscal de pagamentos (VFP-e).

Está no lugar do programa que atende os arquivos que 005 Solucao/Gerenciadores/GerenciadorMfe.cs grava em
<diretório>/Input e cujas respostas espera em <diretório>/Output (ZentaTor.xml: mfe_integracao_diretorio).
Cada pedido <Integrador> (Objetos/Xmls/XmlMfe/IntegradorMfe.cs) é respondido com um arquivo de mesmo nome em
Output, com o mesmo Identificador, IntegradorResposta Codigo "AP" e a Resposta (Objetos/Retornos/Mfe/RespostaMfe.cs):
  - componente "MF-e": o equipamento faz o que um SAT faz; cada método é passado à mesma biblioteca do substituto
    do SAT (stubs/Sat/libsatstub.so) e a resposta separada por '|' vai em Resposta/retorno;
  - componente "VFP-e": EnviarPagamento registra o pagamento e devolve IdPagamento; EnviarStatusPagamento grava os
    dados do cartão do pagamento (IdFila); VerificarStatusValidador devolve esses dados (IdFila "0" enquanto o
    pagamento não tiver dados do cartão); RespostaFiscal liga o pagamento ao documento (ChaveAcesso) e devolve o id
    numérico da resposta fiscal. Pedido com parâmetro faltando ou fila desconhecida é respondido com <Erro>.
Estado (pagamentos, respostas fiscais e o estado do equipamento MF-e) em <diretório>/Estado.

Uso: integrador_mfe.py DIRETORIO   (roda até ser encerrado)
Variáveis: INTEGRADOR_SATSTUB caminho da libsatstub.so (padrão ../Sat/bin/libsatstub.so ao lado deste arquivo);
SATSTUB_* como em stubs/Sat/sat.c (padrões aqui: SATSTUB_DIR=<diretório>/Estado, SATSTUB_CUF=23).
"""
import ctypes
import json
import os
import re
import sys
import time
import xml.etree.ElementTree as ET
from decimal import Decimal, InvalidOperation

AQUI = os.path.dirname(os.path.abspath(__file__))


def log(mensagem):
    print(time.strftime("%Y-%m-%d %H:%M:%S"), mensagem, file=sys.stderr, flush=True)


class ErroPedido(Exception):
    pass


class Equipamento:
    """Métodos do componente MF-e, atendidos pela biblioteca do substituto do SAT."""

    def __init__(self, caminho):
        self.lib = ctypes.CDLL(caminho)
        for nome in ("AssociarAssinatura", "AtivarSat", "AtualizarSoftwareSAT", "BloquearSAT", "CancelarUltimaVenda",
                     "ConsultarSAT", "ConsultarStatusOperacional", "ConfigurarInterfaceDeRede", "DesbloquearSAT",
                     "EnviarDadosVenda", "ExtrairLogs", "TrocarCodigoDeAtivacao"):
            getattr(self.lib, nome).restype = ctypes.c_char_p

    def executar(self, metodo, p):
        def s(nome):
            if nome not in p:
                raise ErroPedido(f"Parametro {nome} nao informado")
            return (p[nome] or "").encode("utf-8")

        def i(nome):
            try:
                return int(s(nome) or b"0")
            except ValueError:
                raise ErroPedido(f"Parametro {nome} invalido")

        lib = self.lib
        chamadas = {
            "EnviarDadosVenda": lambda: lib.EnviarDadosVenda(i("numeroSessao"), s("codigoDeAtivacao"), s("dadosVenda")),
            "CancelarUltimaVenda": lambda: lib.CancelarUltimaVenda(i("numeroSessao"), s("codigoDeAtivacao"), s("chave"),
                                                                   s("dadosCancelamento")),
            "ConsultarMFe": lambda: lib.ConsultarSAT(i("numeroSessao")),
            "ConsultarStatusOperacionalMFE": lambda: lib.ConsultarStatusOperacional(i("numeroSessao"), s("codigoDeAtivacao")),
            "ExtrairLogs": lambda: lib.ExtrairLogs(i("numeroSessao"), s("codigoDeAtivacao")),
            "AtivarMFe": lambda: lib.AtivarSat(i("numeroSessao"), i("subComando"), s("codigoDeAtivacao"), s("cnpj"), i("cUF")),
            "AssociarAssinatura": lambda: lib.AssociarAssinatura(i("numeroSessao"), s("codigoDeAtivacao"), s("CNPJvalue"),
                                                                 s("assinaturaCNPJs")),
            "AtualizarSoftwareMFe": lambda: lib.AtualizarSoftwareSAT(i("numeroSessao"), s("codigoDeAtivacao")),
            "BloquearMFe": lambda: lib.BloquearSAT(i("numeroSessao"), s("codigoDeAtivacao")),
            "DesbloquearMFe": lambda: lib.DesbloquearSAT(i("numeroSessao"), s("codigoDeAtivacao")),
            "ConfigurarInterfaceDeRedeMFE": lambda: lib.ConfigurarInterfaceDeRede(i("numeroSessao"), s("codigoDeAtivacao"),
                                                                                   s("dadosConfiguracao")),
            "TrocarCodigoDeAtivacao": lambda: lib.TrocarCodigoDeAtivacao(i("numeroSessao"), s("codigoDeAtivacao"), i("opcao"),
                                                                         s("novoCodigo"), s("confNovoCodigo")),
        }
        if metodo not in chamadas:
            raise ErroPedido(f"Metodo {metodo} desconhecido no componente MF-e")
        return {"retorno": chamadas[metodo]().decode("utf-8")}


class Validador:
    """Métodos do componente VFP-e: fila de pagamentos por cartão e respostas fiscais, guardadas em JSON."""

    def __init__(self, pasta):
        self.arquivo = os.path.join(pasta, "pagamentos.json")
        self.dados = {"ultimo_id": 0, "ultima_resposta": 0, "pagamentos": {}}
        if os.path.exists(self.arquivo):
            with open(self.arquivo, encoding="utf-8") as f:
                self.dados = json.load(f)

    def salvar(self):
        tmp = self.arquivo + ".tmp"
        with open(tmp, "w", encoding="utf-8") as f:
            json.dump(self.dados, f, indent=1)
        os.replace(tmp, self.arquivo)

    @staticmethod
    def exigir(p, *nomes):
        for nome in nomes:
            if not (p.get(nome) or "").strip():
                raise ErroPedido(f"Parametro {nome} nao informado")

    @staticmethod
    def valor(texto, nome):
        try:
            return Decimal((texto or "").strip().replace(",", "."))
        except InvalidOperation:
            raise ErroPedido(f"Parametro {nome} invalido: {texto}")

    def pagamento(self, id_fila):
        pagamento = self.dados["pagamentos"].get((id_fila or "").strip())
        if pagamento is None:
            raise ErroPedido(f"Pagamento da fila {id_fila} nao encontrado")
        return pagamento

    def executar(self, metodo, p, construtor):
        if not (construtor.get("chaveAcessoValidador") or "").strip():
            raise ErroPedido("Chave de acesso do validador invalida")
        if metodo == "EnviarPagamento":
            self.exigir(p, "ChaveRequisicao", "Estabelecimento", "SerialPos", "Cnpj", "ValorTotalVenda")
            if not re.fullmatch(r"\d{14}", p["Cnpj"].strip()):
                raise ErroPedido(f"Cnpj invalido: {p['Cnpj']}")
            self.dados["ultimo_id"] += 1
            id_pagamento = str(self.dados["ultimo_id"])
            self.dados["pagamentos"][id_pagamento] = {
                "cnpj": p["Cnpj"].strip(), "estabelecimento": p["Estabelecimento"], "serialPos": p["SerialPos"],
                "chaveRequisicao": p["ChaveRequisicao"], "origem": p.get("OrigemPagamento", ""),
                "valorTotalVenda": str(self.valor(p["ValorTotalVenda"], "ValorTotalVenda")),
                "icmsBase": str(self.valor(p.get("IcmsBase") or "0", "IcmsBase")), "cartao": None, "respostaFiscal": None}
            self.salvar()
            return {"IdPagamento": id_pagamento, "Mensagem": "Pagamento enviado ao validador",
                    "StatusPagamento": "EnviadoAoValidador"}
        if metodo == "EnviarStatusPagamento":
            self.exigir(p, "IdFila", "ValorPagamento", "CodigoAutorizacao", "CodigoPagamento")
            pagamento = self.pagamento(p["IdFila"])
            try:
                parcelas = int((p.get("Parcelas") or "0").strip())
            except ValueError:
                raise ErroPedido(f"Parametro Parcelas invalido: {p.get('Parcelas')}")
            pagamento["cartao"] = {
                "CodigoAutorizacao": p["CodigoAutorizacao"], "Bin": p.get("Bin") or "", "DonoCartao": p.get("DonoCartao") or "",
                "DataExpiracao": p.get("DataExpiracao") or "", "InstituicaoFinanceira": p.get("InstituicaoFinanceira") or "",
                "Parcelas": str(parcelas), "UltimosQuatroDigitos": p.get("UltimosQuatroDigitos") or "",
                "CodigoPagamento": p["CodigoPagamento"], "ValorPagamento": str(self.valor(p["ValorPagamento"], "ValorPagamento")),
                "Tipo": p.get("Tipo") or ""}
            self.salvar()
            return {"retorno": p["IdFila"].strip(), "Mensagem": "Status do pagamento recebido"}
        if metodo == "VerificarStatusValidador":
            self.exigir(p, "idFila", "Cnpj")
            pagamento = self.pagamento(p["idFila"])
            if pagamento["cnpj"] != p["Cnpj"].strip():
                raise ErroPedido("Cnpj difere do informado no envio do pagamento")
            if not pagamento["cartao"]:
                return {"IdFila": "0", "Mensagem": "Pagamento ainda nao processado", "StatusPagamento": "EnviadoAoValidador"}
            resposta = dict(pagamento["cartao"])
            resposta["ValorPagamento"] = "%.2f" % Decimal(resposta["ValorPagamento"])
            resposta.update({"IdFila": p["idFila"].strip(), "StatusPagamento": "Aprovado"})
            return resposta
        if metodo == "RespostaFiscal":
            self.exigir(p, "idFila", "ChaveAcesso", "Cnpj", "NumeroDocumento")
            pagamento = self.pagamento(p["idFila"])
            chave_acesso = re.sub(r"^CFe", "", p["ChaveAcesso"].strip())
            if not re.fullmatch(r"\d{44}", chave_acesso):
                raise ErroPedido(f"ChaveAcesso invalida: {p['ChaveAcesso']}")
            if pagamento["cnpj"] != p["Cnpj"].strip():
                raise ErroPedido("Cnpj difere do informado no envio do pagamento")
            self.dados["ultima_resposta"] += 1
            pagamento["respostaFiscal"] = {
                "id": str(self.dados["ultima_resposta"]), "chaveAcesso": chave_acesso, "numeroDocumento": p["NumeroDocumento"],
                "nsu": p.get("Nsu") or "", "numeroAprovacao": p.get("NumerodeAprovacao") or "",
                "bandeira": p.get("Bandeira") or "", "adquirente": p.get("Adquirente") or ""}
            self.salvar()
            return {"retorno": pagamento["respostaFiscal"]["id"], "Mensagem": "Resposta fiscal registrada"}
        raise ErroPedido(f"Metodo {metodo} desconhecido no componente VFP-e")


def parametros(no):
    return {(p.findtext("Nome") or ""): p.findtext("Valor") for p in (no.findall("Parametros/Parametro") if no is not None else [])}


def responder(pedido, equipamento, validador):
    raiz = ET.fromstring(pedido)
    identificador = raiz.findtext("Identificador/Valor") or ""
    componente = raiz.find("Componente")
    metodo = componente.find("Metodo") if componente is not None else None
    resposta = ET.Element("Integrador")
    ET.SubElement(ET.SubElement(resposta, "Identificador"), "Valor").text = identificador
    situacao = ET.SubElement(resposta, "IntegradorResposta")
    try:
        if metodo is None:
            raise ErroPedido("Componente/Metodo nao informado")
        nome_componente, nome_metodo = componente.get("Nome"), metodo.get("Nome")
        if nome_componente == "MF-e":
            campos = equipamento.executar(nome_metodo, parametros(metodo))
        elif nome_componente == "VFP-e":
            campos = validador.executar(nome_metodo, parametros(metodo), parametros(metodo.find("Construtor")))
        else:
            raise ErroPedido(f"Componente {nome_componente} desconhecido")
        ET.SubElement(situacao, "Codigo").text = "AP"
        ET.SubElement(situacao, "Valor").text = "Arquivo processado"
        no = ET.SubElement(resposta, "Resposta")
        for chave, valor in campos.items():
            ET.SubElement(no, chave).text = valor
    except ErroPedido as erro:
        ET.SubElement(situacao, "Codigo").text = "ER"
        ET.SubElement(situacao, "Valor").text = str(erro)
        no = ET.SubElement(resposta, "Erro")
        ET.SubElement(no, "Codigo").text = "ER"
        ET.SubElement(no, "Valor").text = str(erro)
    return identificador, ET.tostring(resposta, encoding="utf-8", xml_declaration=True)


def main():
    if len(sys.argv) != 2:
        sys.exit("uso: integrador_mfe.py DIRETORIO_INTEGRACAO")
    diretorio = os.path.abspath(sys.argv[1])
    entrada, saida, estado = (os.path.join(diretorio, n) for n in ("Input", "Output", "Estado"))
    for pasta in (entrada, saida, estado, os.path.join(diretorio, "Base")):
        os.makedirs(pasta, exist_ok=True)
    os.environ.setdefault("SATSTUB_DIR", estado)
    os.environ.setdefault("SATSTUB_CUF", "23")
    biblioteca = os.environ.get("INTEGRADOR_SATSTUB", os.path.join(AQUI, "..", "Sat", "bin", "libsatstub.so"))
    if not os.path.exists(biblioteca):
        sys.exit(f"{biblioteca} nao encontrada: rode stubs/Sat/build.sh")
    equipamento, validador = Equipamento(biblioteca), Validador(estado)
    log(f"Integrador MF-e atendendo {entrada}")
    while True:
        for nome in sorted(os.listdir(entrada)):
            caminho = os.path.join(entrada, nome)
            if not nome.lower().endswith(".xml") or not os.path.isfile(caminho):
                continue
            try:
                with open(caminho, "rb") as f:
                    pedido = f.read()
                identificador, conteudo = responder(pedido, equipamento, validador)
            except ET.ParseError as erro:
                if time.time() - os.path.getmtime(caminho) < 2:
                    continue    # ainda sendo gravado: tenta na próxima volta
                identificador, conteudo = "", ("<?xml version='1.0' encoding='utf-8'?><Integrador><IntegradorResposta><Codigo>ER"
                                              f"</Codigo><Valor>XML invalido: {erro}</Valor></IntegradorResposta></Integrador>").encode()
            with open(os.path.join(saida, nome), "wb") as f:
                f.write(conteudo)
            os.remove(caminho)
            log(f"{nome} ({identificador}) => {conteudo.decode('utf-8')[:300]}")
        time.sleep(0.2)


if __name__ == "__main__":
    main()
