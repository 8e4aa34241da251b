-- Linhas que o DradaRen precisa para iniciar e executar suas rotinas (NFC-e em homologação, PR).
-- Executado por criar_banco.sh depois de schema.sql. Variáveis do psql (-v):
--   pasta_dados       pasta local dos XMLs, PDFs e arquivos do contabilista (padrão /var/tmp/DradaRen)
-- Sem licença: pdv.licenca fica nulo e não há chave; a validação de licença continua recusando.
-- Sem usuário: o login e a senha do SUPORTE são gravados por PrepararBanco.cs através de UsuarioService/Criptografia.
\if :{?pasta_dados}
\else
\set pasta_dados /var/tmp/DradaRen
\endif

begin;

-- Cidades (código IBGE); a empresa fica em Curitiba/PR.
insert into cidade (codigo_ibge, nome, uf) values
  (4106902, 'Curitiba', 'PR'),
  (4113700, 'Londrina', 'PR'),
  (3550308, 'São Paulo', 'SP');

-- Tipos de forma de pagamento (tPag); "00" é o troco.
insert into tipo_forma_pagamento (id, descricao) values
  ('00', 'Troco'),
  ('01', 'Dinheiro'),
  ('02', 'Cheque'),
  ('03', 'Cartão de Crédito'),
  ('04', 'Cartão de Débito'),
  ('05', 'Crédito Loja'),
  ('10', 'Vale Alimentação'),
  ('11', 'Vale Refeição'),
  ('12', 'Vale Presente'),
  ('13', 'Vale Combustível'),
  ('99', 'Outros');

-- Forma de pagamento do troco com id 0 (Constantes.ID_FORMA_PAGAMENTO_TROCO) e dinheiro com id 1.
insert into forma_pagamento (id, descricao, permite_cv, integracao, cnpj_credenciadora, tipo, pos_id) values
  (0, 'TROCO', false, null, null, '00', null),
  (nextval('seq_forma_pagamento'), 'DINHEIRO', false, null, null, '01', null);

-- Séries: NFC-e (65), NF-e (55) e CF-e SAT (59), série 1, último número 0.
insert into serie_nota (id, modelo, serie, numero) values
  (nextval('seq_serie_nota'), 65, 1, 0),
  (nextval('seq_serie_nota'), 55, 1, 0),
  (nextval('seq_serie_nota'), 59, 1, 0);

-- Impressora do PDV: o serviço de impressão DrabeTo local (portaServico 8095 do App.config do 004).
insert into impressora (id, fabricante, ip, modelo, numero_colunas, porta, porta_servico, impressao_spool,
                        impressao_a4, avancar_papel, impressao_pdf, diretorio_pdf) values
  (nextval('seq_impressora'), 'EPSON', '127.0.0.1', 'EPSON_TM_T20', 48, 'DrabeToPDF', '8095', true,
   false, false, false, :'pasta_dados' || '/PDFs/');

-- Empresa emitente (CNPJ e IE do PR com dígitos verificadores válidos), regime normal (CRT 3).
insert into empresa (id, cnpj, razao_social, nome_fantasia, inscricao_estadual, inscricao_municipal, endereco,
                     numero, complemento, bairro, telefone, cep, utiliza_desconto_iss, realiza_truncamento,
                     diretorio_xml, numero_sessao, crt, chave_acesso_validador, cidade_codigo_ibge) values
  (nextval('seq_empresa'), '11222333000181', 'EMPRESA DE TESTE LTDA', 'LOJA TESTE', '1234567850', '123456',
   'RUA XV DE NOVEMBRO', '100', 'SALA 1', 'CENTRO', '4133334444', '80020310', false, false,
   :'pasta_dados' || '/XML/', 0, 3, null, 4106902);

-- PDV 1: contadores zerados, sem licença (coluna licenca nula).
insert into pdv (id, data_hora_instalacao, data_ultima_verificacao_atualizacao_licenca, identificacao_aplicativo,
                 ccf, cdc, cer, cfc, coo, cro, crz, gnf, grg, inativo, gt, licenca,
                 empresa_id, equipamento_id, serie_nfce_id, serie_sat_id, serie_nfe_id, impressora_id) values
  (nextval('seq_pdv'), now(), date '2000-01-01', null,
   0, 0, 0, 0, 0, 0, 0, 0, 0, false, 0, null,
   (select id from empresa where cnpj = '11222333000181'), null,
   (select id from serie_nota where modelo = 65 and serie = 1),
   (select id from serie_nota where modelo = 59 and serie = 1),
   (select id from serie_nota where modelo = 55 and serie = 1),
   (select min(id) from impressora));

-- Configuração do serviço NFC-e: emissão normal (1), homologação (2), leiaute 4.00.
insert into configuracao_servico (id, forma_emissao, ambiente, justificativa_contingencia, natureza_operacao, token, csc,
                                  entrada_contingencia, timeout_conexao, versao_recepcao_evento, versao_inutilizacao,
                                  versao_status_servico, versao_autorizacao, versao_consulta_protocolo,
                                  homologacao_desenvolvedor, utiliza_layout_4, contingencia_manual,
                                  certificado_serial, certificado_data_expiracao, tipo_a3, diretorio_integracao_certificado) values
  (nextval('seq_configuracao_servico'), 1, 2, null, 'VENDA', '000001', '0123456789ABCDEF0123456789ABCDEF',
   null, 30, 'Versao400', 'Versao400', 'Versao400', 'Versao400', 'Versao400',
   false, true, false,
   null, timestamp '2035-12-31 23:59:59', false, null);

-- E-mail: servidor SMTP local (coletor na porta 2525), sem autenticação nem SSL.
insert into email (id, servidor, requer_autenticacao, usuario, senha, porta, remetente_nome, cc, email_copia,
                   assunto, mensagem, segundos_timeout) values
  (nextval('seq_email'), '127.0.0.1', false, 'nfce@empresa.example', 'senha', '2525', 'EMPRESA DE TESTE LTDA', '', '',
   'NFC-e [NUMERO]', 'Prezado(a) [EMITENTE], segue o XML da NFC-e [NUMERO].', 30);

-- Endereços dos serviços da SEFAZ (homologação = 2) no substituto local da SEFAZ, um caminho por serviço.
insert into sefaz_url (id, ambiente, servico, url) values
  (1, 2, 'NfeStatusServico',     'http://127.0.0.1:8090/nfce/NFeStatusServico4'),
  (2, 2, 'NfeAutorizacao',       'http://127.0.0.1:8090/nfce/NFeAutorizacao4'),
  (3, 2, 'RecepcaoEvento',       'http://127.0.0.1:8090/nfce/NFeRecepcaoEvento4'),
  (4, 2, 'NfeInutilizacao',      'http://127.0.0.1:8090/nfce/NFeInutilizacao4'),
  (5, 2, 'NfeConsultaProtocolo', 'http://127.0.0.1:8090/nfce/NFeConsultaProtocolo4'),
  (6, 2, 'NfeStatusServico',     'http://127.0.0.1:8090/nfe/NFeStatusServico4'),
  (7, 2, 'NfeAutorizacao',       'http://127.0.0.1:8090/nfe/NFeAutorizacao4'),
  (8, 2, 'RecepcaoEvento',       'http://127.0.0.1:8090/nfe/NFeRecepcaoEvento4'),
  (9, 2, 'NfeInutilizacao',      'http://127.0.0.1:8090/nfe/NFeInutilizacao4'),
  (10, 2, 'NfeConsultaProtocolo', 'http://127.0.0.1:8090/nfe/NFeConsultaProtocolo4');

-- Serviço por UF, modelo e versão: NFC-e (65) usa as urls 1-5, NF-e (55) as urls 6-10.
insert into sefaz (id, uf, modelo, versao, sefaz_url_id)
  select nextval('seq_sefaz'), 'PR', case when u.id <= 5 then 65 else 55 end, 'Versao400', u.id
    from sefaz_url u order by u.id;

-- Consulta pública e QR code da NFC-e (layout 4.00).
insert into url_consulta (id, ambiente, uf, versao_layout, url_sefaz, url_qr_code) values
  (nextval('seq_url_consulta'), 2, 'PR', 'Versao400', 'http://127.0.0.1:8090/nfce/consulta', 'http://127.0.0.1:8090/nfce/qrcode');

-- Alíquotas de ICMS e ISS.
insert into aliquota (id, valor, servico) values
  (nextval('seq_aliquota'), 7.00, false),
  (nextval('seq_aliquota'), 12.00, false),
  (nextval('seq_aliquota'), 18.00, false),
  (nextval('seq_aliquota'), 5.00, true);

-- Parâmetros (ids 1-18 de MineTra.Constantes, região ID_PARAMETRO_PDV; 19 de Objetos/Enums/TParametro). Flags comparam com "S".
insert into parametro (id, valor) values
  (1, '1'),                                        -- número do PDV concentrador
  (2, :'pasta_dados'),                             -- diretório do contabilista (o código acrescenta a pasta CONTABILISTA)
  (3, 'contabilista@empresa.example'),                  -- e-mail do contabilista
  (4, 'N'),                                        -- exige identificar cliente (cliente gerencial)
  (5, ''),                                         -- versão da aplicação (validação 124/125): gravada por PrepararBanco.cs
  (6, 'N'),                                        -- imprimir fechamento do dia
  (7, 'N'),                                        -- imprimir saída do operador
  (8, 'N'),                                        -- imprimir sangria
  (9, 'N'),                                        -- imprimir suprimento
  (10, 'N'),                                       -- venda opcional
  (11, 'N'),                                       -- permite venda sem controle de caixa
  (12, 'copia@empresa.example'),                 -- e-mail cópia do contabilista
  (13, 'N'),                                       -- imprimir DANFE de cancelamento
  (14, 'S'),                                       -- atualização automática da licença
  (15, 'N'),                                       -- formatar inscrição estadual (MF-e)
  (16, 'N'),                                       -- CSRT: realizar envio
  (17, ''),                                        -- CSRT: código
  (18, ''),                                        -- CSRT: identificador
  (19, '1');                                       -- número da loja na renovação da licença (TParametro.NUMERO_LOJA_LICENCA)

commit;

-- SAT e MF-e: PDV 2 com SAT (substituto stubs/Sat) e PDV 3 com MF-e (substituto stubs/IntegradorMfe).
-- O código de ativação é o que o substituto aceita (SATSTUB_CODIGO_ATIVACAO, padrão 12345678).
insert into equipamento (id, marca, modelo, codigo_ativacao, versao_layout, cnpj_software_house, assinatura_vinculada) values
  (nextval('seq_equipamento'), 'BEMATECH', 'SAT', '12345678', '0.07', '11111111000191', 'ASSINATURA AC TESTE'),
  (nextval('seq_equipamento'), 'MFE', 'MFE', '12345678', '0.07', '11111111000191', 'ASSINATURA AC TESTE');
insert into pdv (id, data_hora_instalacao, data_ultima_verificacao_atualizacao_licenca, identificacao_aplicativo,
                 ccf, cdc, cer, cfc, coo, cro, crz, gnf, grg, inativo, gt, licenca,
                 empresa_id, equipamento_id, serie_nfce_id, serie_sat_id, serie_nfe_id, impressora_id)
  select nextval('seq_pdv'), now(), date '2000-01-01', null, 0, 0, 0, 0, 0, 0, 0, 0, 0, false, 0, null,
         p.empresa_id, e.id, p.serie_nfce_id, p.serie_sat_id, p.serie_nfe_id, p.impressora_id
    from pdv p, equipamento e where p.id = 1 order by e.id;
-- Chave de acesso do validador fiscal (VFP-e) do MF-e.
update empresa set chave_acesso_validador = 'CHAVE-VALIDADOR-TESTE';
-- Adquirente, POS e formas de pagamento por cartão: crédito no POS (padrão da forma) e débito por TEF.
insert into adquirente (id, nome, chave_requisicao, codigo_credenciadora, codigo_estabelecimento) values
  (nextval('seq_adquirente'), 'ADQUIRENTE TESTE', 'CHAVE-REQUISICAO-TESTE', '999', '1001');
insert into pos (id, descricao, serial, adquirente_id) values
  (nextval('seq_pos'), 'POS CAIXA', 'POS0001', currval('seq_adquirente'));
insert into forma_pagamento (id, descricao, permite_cv, integracao, cnpj_credenciadora, tipo, pos_id) values
  (nextval('seq_forma_pagamento'), 'CARTAO CREDITO POS', false, 'POS', '03012345000165', '03', currval('seq_pos')),
  (nextval('seq_forma_pagamento'), 'CARTAO DEBITO TEF', false, 'TEF', '03012345000165', '04', null);
-- Cidade do CE: o MonitorSat só confirma pagamentos do MF-e com a empresa no Ceará (Empresa.UtilizaMfe).
insert into cidade (codigo_ibge, nome, uf) values (2304400, 'Fortaleza', 'CE');
