#!/usr/bin/env python3
"""Stand-in for the licence web service (WSOlicenca) that Configurador (002) and DradaRen (005) call.

It answers the status probe GET /WSOlicenca/ with "Status OK!" and refuses every licence request
POST /WSOlicenca/licencaPdv with a RetornoLicenca {id, mensagem, detalhamento, licenca} whose id is
2 (COD_ERRO, not the success code 1) and no licence. The request body ({"requisicao": "..."}) is
only checked for shape; its encrypted content is never read. Every request is logged to stderr.

Usage: servidor_licenca.py PORTA   (binds 127.0.0.1)
"""
import json
import sys
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer

COD_ERRO = 2
CHARSET = "ISO-8859-1"


class ServicoLicenca(BaseHTTPRequestHandler):
    def _responder(self, status, corpo, tipo):
        dados = corpo.encode(CHARSET)
        self.send_response(status)
        self.send_header("Content-Type", f"{tipo}; charset={CHARSET}")
        self.send_header("Content-Length", str(len(dados)))
        self.end_headers()
        self.wfile.write(dados)

    def do_GET(self):
        if self.path.rstrip("/") == "/WSOlicenca":
            self._responder(200, "Status OK!", "text/plain")
        else:
            self._responder(404, "Recurso não encontrado", "text/plain")

    def do_POST(self):
        tamanho = int(self.headers.get("Content-Length") or 0)
        corpo = self.rfile.read(tamanho).decode(CHARSET, errors="replace")
        if self.path.rstrip("/") != "/WSOlicenca/licencaPdv":
            self._responder(404, "Recurso não encontrado", "text/plain")
            return
        try:
            requisicao = json.loads(corpo).get("requisicao")
        except (ValueError, AttributeError):
            requisicao = None
        if not requisicao:
            mensagem, detalhamento = "Requisição inválida", "Corpo sem o campo requisicao"
        else:
            mensagem = "Licença não liberada para este PDV"
            detalhamento = "Servidor de licenças local: nenhuma licença é emitida"
        retorno = {"id": COD_ERRO, "mensagem": mensagem, "detalhamento": detalhamento, "licenca": None}
        self._responder(200, json.dumps(retorno, ensure_ascii=False), "application/json")


def main():
    porta = int(sys.argv[1]) if len(sys.argv) > 1 else 8083
    servidor = ThreadingHTTPServer(("127.0.0.1", porta), ServicoLicenca)
    print(f"Servidor de licenças (stand-in) em http://127.0.0.1:{porta}/WSOlicenca/", file=sys.stderr, flush=True)
    try:
        servidor.serve_forever()
    except KeyboardInterrupt:
        pass


if __name__ == "__main__":
    main()
