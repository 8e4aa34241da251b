-- Esquema do banco "BDEvleVia" gerado a partir dos 30 mapeamentos FluentNHibernate de src/Mapeamentos
-- (SchemaExport do NHibernate 5.7.0, dialeto PostgreSQL82), com varchar(255) trocado por text (XMLs, QR code e
-- licença passam de 255). Enums sem CustomType guardam o NOME do membro; sefaz.modelo e sefaz_url.ambiente o número.
-- Fora dos mapeamentos: unique (valor, servico) em aliquota, que DaoAliquota espera (SQLSTATE 23505).
-- Executado por criar_banco.sh dentro do banco recém-criado.

create table adquirente (
id int4 not null,
nome text,
chave_requisicao text,
codigo_credenciadora text,
codigo_estabelecimento text,
primary key (id)
);
create table aliquota (
id int4 not null,
valor decimal(19, 2),
servico boolean,
primary key (id)
);
create table cfe_complementar_item (
cfe_complementar_id int8 not null,
cfe_complementar_ordem int4 not null,
ordem int4 not null,
codigo text,
descricao text,
unidade text,
gtin text,
ncm text,
cest text,
cfop int4,
origem int4,
tributacao_original_cst text,
tributacao_original_aliquota decimal(19, 2),
tributacao_original_base_calculo decimal(19, 2),
tributacao_correcao_cst text,
tributacao_correcao_aliquota decimal(19, 2),
tributacao_correcao_base_calculo decimal(19, 2),
tributacao_correcao_valor_imposto decimal(19, 2),
pis_cst text,
pis_quantidade decimal(19, 4),
pis_base_calculo decimal(19, 2),
pis_aliquota decimal(19, 2),
pis_aliquota_valor decimal(19, 4),
pis_valor decimal(19, 2),
cofins_cst text,
cofins_quantidade decimal(19, 4),
cofins_base_calculo decimal(19, 2),
cofins_aliquota decimal(19, 2),
cofins_aliquota_valor decimal(19, 4),
cofins_valor decimal(19, 2),
primary key (cfe_complementar_id, cfe_complementar_ordem, ordem)
);
create table cfe_complementar (
venda_id int8 not null,
ordem int4 not null,
data_emissao timestamp,
data_emissao_cancelamento timestamp,
status text,
numero_cfe_autorizado int8,
numero_cfe_cancelado int8,
chave_autorizacao text,
chave_cancelamento text,
xml_autorizacao text,
xml_cancelamento text,
valor_documento decimal(19, 2),
valor_outros decimal(19, 2),
valor_icms decimal(19, 2),
valor_pis decimal(19, 2),
valor_cofins decimal(19, 2),
observacoes text,
primary key (venda_id, ordem)
);
create table cidade (
codigo_ibge int4 not null,
nome text,
uf text,
primary key (codigo_ibge)
);
create table email (
id int4 not null,
servidor text,
requer_autenticacao boolean,
usuario text,
senha text,
porta text,
remetente_nome text,
cc text,
email_copia text,
assunto text,
mensagem text,
segundos_timeout int4,
primary key (id)
);
create table configuracao_servico (
id int4 not null,
forma_emissao int4,
ambiente int4,
justificativa_contingencia text,
natureza_operacao text,
token text,
csc text,
entrada_contingencia timestamp,
timeout_conexao int4,
versao_recepcao_evento text,
versao_inutilizacao text,
versao_status_servico text,
versao_autorizacao text,
versao_consulta_protocolo text,
homologacao_desenvolvedor boolean,
utiliza_layout_4 boolean,
contingencia_manual boolean,
certificado_serial text,
certificado_data_expiracao timestamp,
tipo_a3 boolean,
diretorio_integracao_certificado text,
primary key (id)
);
create table emissao (
id int8 not null,
tipo text,
data_hora_emissao timestamp,
coo_documento_vinculado int4,
valor decimal(19, 2),
observacao text,
finalizada boolean,
cpf_cnpj text,
nome_razao text,
endereco text,
pdv_id int4,
ccf int4,
cdc int4,
cer int4,
cfc int4,
coo_emissao int4,
crz int4,
gnf int4,
grg int4,
forma_pagamento_id int4,
primary key (id)
);
create table empresa (
id int4 not null,
cnpj text,
razao_social text,
nome_fantasia text,
inscricao_estadual text,
inscricao_municipal text,
endereco text,
numero text,
complemento text,
bairro text,
telefone text,
cep text,
utiliza_desconto_iss boolean,
realiza_truncamento boolean,
diretorio_xml text,
numero_sessao int4,
crt int4,
chave_acesso_validador text,
cidade_codigo_ibge int4,
primary key (id)
);
create table equipamento (
id int4 not null,
marca text,
modelo text,
codigo_ativacao text,
versao_layout text,
cnpj_software_house text,
assinatura_vinculada text,
primary key (id)
);
create table forma_pagamento (
id int4 not null,
descricao text unique,
permite_cv boolean,
integracao text,
cnpj_credenciadora text,
tipo text not null,
pos_id int4,
primary key (id)
);
create table impressora (
id int4 not null,
fabricante text,
ip text,
modelo text,
numero_colunas int4,
porta text,
porta_servico text,
impressao_spool boolean,
impressao_a4 boolean,
avancar_papel boolean,
impressao_pdf boolean,
diretorio_pdf text,
primary key (id)
);
create table inutilizacao (
id int4 not null,
xml text,
data_emissao timestamp,
primary key (id)
);
create table movimento_diario (
id int4 not null,
data_abertura timestamp,
data_fechamento timestamp,
gt_inicial decimal(19, 2),
gt_final decimal(19,5),
venda_bruta decimal(19, 2),
total_venda_cancelado decimal(19, 2),
ccf int4,
cdc int4,
cer int4,
cfc int4,
coo_fiscal_inicial int4,
coo_fiscal_final int4,
coo_nao_fiscal_inicial int4,
coo_nao_fiscal_final int4,
coo_reducao int4,
cro int4,
crz int4,
gnf int4,
grg int4,
icms_cancelamento decimal(19, 2),
icms_acrescimo decimal(19, 2),
icms_desconto decimal(19, 2),
icms_isento decimal(19, 2),
icms_nao_incidente decimal(19, 2),
icms_substituicao decimal(19, 2),
icms_outros decimal(19, 2),
iss_cancelamento decimal(19, 2),
iss_acrescimo decimal(19, 2),
iss_desconto decimal(19, 2),
iss_isento decimal(19, 2),
iss_nao_incidente decimal(19, 2),
iss_substituicao decimal(19, 2),
pdv_id int4 not null,
primary key (id)
);
create table parametro (
id int4 not null,
valor text,
primary key (id)
);
create table pdv (
id int4 not null,
data_hora_instalacao timestamp,
data_ultima_verificacao_atualizacao_licenca timestamp,
identificacao_aplicativo text,
ccf int4,
cdc int4,
cer int4,
cfc int4,
coo int4,
cro int4,
crz int4,
gnf int4,
grg int4,
inativo boolean,
gt decimal(19, 2),
licenca text,
empresa_id int4 not null,
equipamento_id int4,
serie_nfce_id int4,
serie_sat_id int4,
serie_nfe_id int4,
impressora_id int4,
primary key (id)
);
create table pos (
id int4 not null,
descricao text,
serial text,
adquirente_id int4,
primary key (id)
);
create table relatorio_gerencial (
id int4 not null,
descricao text unique,
primary key (id)
);
create table sefaz (
id int4 not null,
uf text,
modelo int4,
versao text,
sefaz_url_id int4 not null,
primary key (id)
);
create table sefaz_url (
id int4 not null,
ambiente int4,
servico text,
url text,
primary key (id)
);
create table serie_nota (
id int4 not null,
modelo int4,
serie int4,
numero int8,
primary key (id),
unique (modelo, serie)
);
create table tipo_forma_pagamento (
id text not null,
descricao text,
primary key (id)
);
create table totalizador_nao_fiscal (
id int4 not null,
descricao text unique,
primary key (id)
);
create table url_consulta (
id int4 not null,
ambiente int4,
uf text,
versao_layout text,
url_sefaz text,
url_qr_code text,
primary key (id)
);
create table usuario (
id int4 not null,
login text unique,
senha text,
primary key (id)
);
create table venda_cliente (
venda_id int8 not null,
cpf_cnpj text,
nome_razao text,
endereco text,
numero text,
complemento text,
bairro text,
cep text,
telefone text,
tipo_indicador_destinatario int4,
inscricao_estadual text,
inscricao_suframa text,
inscricao_municipal text,
email text,
cidade_codigo_ibge int4,
primary key (venda_id)
);
create table venda_financeiro (
venda_id int8 not null,
ordem int4 not null,
valor decimal(19, 2),
troco boolean,
cartao_tipo_integracao text,
cartao_merchant_id text,
cartao_merchant_id_integracao text,
cartao_serial text,
cartao_chave_requisicao text,
cartao_proprietario text,
cartao_vencimento text,
cartao_codigo_autorizacao text,
cartao_codigo_controle text,
cartao_nsu text,
cartao_instituicao_financeira_codigo text,
cartao_instituicao_financeira_nome text,
cartao_instituicao_financeira_descricao text,
cartao_codigo_bandeira text,
cartao_bandeira text,
cartao_digitos_iniciais text,
cartao_digitos_finais text,
cartao_numero_parcelas int4,
cartao_integrador_fila_id text,
cartao_lancamento_manual boolean,
cartao_pagamento_confirmado boolean,
cartao_resposta_fiscal_id text,
forma_pagamento_id int4 not null,
primary key (venda_id, ordem)
);
create table venda_historico (
id int8 not null,
serie int4,
numero_documento int8,
numero_pdv int4,
xml_envio text,
primary key (id)
);
create table venda_item (
venda_id int8 not null,
ordem int4 not null,
codigo text,
descricao text,
gtin text,
origem int4,
ncm text,
cfop int4,
cbenef text,
cest text,
unidade text,
regra_calculo text,
quantidade decimal(19,5),
valor_unitario decimal(19, 2),
valor_desconto decimal(19, 2),
valor_outras_despesas decimal(19, 2),
valor_tributos_servico decimal(19, 2),
tributo_federal decimal(19, 2),
tributo_estadual decimal(19, 2),
tributo_municipal decimal(19, 2),
valor_frete decimal(19, 2),
valor_seguro decimal(19, 2),
cancelado boolean,
origem_integracao boolean,
valor_aproximo_tributos decimal(19, 2),
total_desconto_promocional decimal(19, 2),
total_rateio_desconto decimal(19, 2),
total_rateio_acrescimo decimal(19, 2),
total_desconto_com_rateio decimal(19, 2),
total_acrescimo_com_rateio decimal(19, 2),
icms_cst text,
icms_aliquota decimal(19, 2),
icms_base_calculo decimal(19, 2),
icms_valor decimal(19, 2),
icms_valor_desonerado decimal(19, 2),
icms_motivo_desoneracao text,
icms_modalidade_bc int4,
icms_percentual_reducao_bc decimal(19, 2),
icms_st_base_calculo_retido decimal(19, 2),
icms_st_valor_retido decimal(19, 2),
icms_st_base_calculo decimal(19, 2),
icms_st_aliquota decimal(19, 2),
icms_st_aliquota_consumidor_final decimal(19, 2),
icms_st_valor decimal(19, 2),
icms_st_modalidade_bc int4,
icms_st_percentual_reducao_bc decimal(19, 2),
icms_st_percentual_margem_adicionado decimal(19, 2),
icms_sn_aliquota_calculo_credito decimal(19, 2),
icms_sn_valor_credito decimal(19, 2),
pis_cst text,
pis_quantidade decimal(19, 4),
pis_base_calculo decimal(19, 2),
pis_aliquota decimal(19, 2),
pis_aliquota_valor decimal(19, 4),
pis_valor decimal(19, 2),
cofins_cst text,
cofins_quantidade decimal(19, 4),
cofins_base_calculo decimal(19, 2),
cofins_aliquota decimal(19, 2),
cofins_aliquota_valor decimal(19, 4),
cofins_valor decimal(19, 2),
primary key (venda_id, ordem)
);
create table venda (
id int8 not null,
data_hora_emissao timestamp,
status_venda text,
valor_desconto decimal(19, 2),
total_desconto_promocional decimal(19, 2),
valor_acrescimo decimal(19, 2),
total_itens_venda decimal(19, 2),
fonte_tributos text,
chave_tributos text,
identificacao_observacao_fisco text,
conteudo_observacao_fisco text,
observacao text,
chave_autorizacao text,
chave_cancelamento text,
informacao_retorno_envio text,
xml_envio text,
xml_autorizado text,
xml_cancelamento text,
assinatura_qr_code text,
valor_total_autorizado decimal(19, 2),
nome_operador text,
nome_vendedor text,
protocolo_autorizacao text,
protocolo_cancelamento text,
data_autorizacao text,
valor_documento decimal(19, 2),
valor_icms decimal(19, 2),
base_calculo_icms decimal(19, 2),
base_calculo_st decimal(19, 2),
valor_st decimal(19, 2),
valor_produtos decimal(19, 2),
valor_total_desconto decimal(19, 2),
valor_pis decimal(19, 2),
valor_cofins decimal(19, 2),
valor_outros decimal(19, 2),
valor_desonerado decimal(19, 2),
valor_aproximo_tributos decimal(19, 2),
informacao_complementar text,
informacao_adicional_fisco text,
dig_val text,
token text,
csc text,
codigo_status text,
mensagem_dav text,
mensagem_pv text,
numero_cfe int8,
numero_cfe_cancelado int8,
ambiente_emissao int4,
forma_emissao int4,
justificativa_contingencia text,
entrada_contingencia timestamp,
observacao_dav_pv text,
versao_app text,
xml_retorno text,
forma_atualizada boolean,
email_cliente text,
realizar_confirmacao_pagamento boolean,
origem_integracao boolean,
valor_fundo_combate_pobreza decimal(19, 2),
valor_fundo_combate_pobreza_st decimal(19, 2),
valor_fundo_combate_pobreza_st_retido decimal(19, 2),
valor_frete decimal(19, 2),
valor_seguro decimal(19, 2),
valor_imposto_importacao decimal(19, 2),
valor_ipi decimal(19, 2),
valor_ipi_devolvido decimal(19, 2),
modelo int4,
serie int4,
numero_documento int8,
movimento_diario_id int4 not null,
primary key (id)
);
alter table cfe_complementar_item 
add constraint FK_E2E4E1DC 
foreign key (cfe_complementar_id, cfe_complementar_ordem) 
references cfe_complementar;
alter table cfe_complementar 
add constraint FK_4F556B6 
foreign key (venda_id) 
references venda;
alter table emissao 
add constraint FK_1C29DE95 
foreign key (forma_pagamento_id) 
references forma_pagamento;
alter table empresa 
add constraint FK_35F17268 
foreign key (cidade_codigo_ibge) 
references cidade;
alter table forma_pagamento 
add constraint FK_D39FC14B 
foreign key (tipo) 
references tipo_forma_pagamento;
alter table forma_pagamento 
add constraint FK_576BCC63 
foreign key (pos_id) 
references pos;
alter table movimento_diario 
add constraint FK_472994 
foreign key (pdv_id) 
references pdv;
alter table pdv 
add constraint FK_E6858070 
foreign key (empresa_id) 
references empresa;
alter table pdv 
add constraint FK_72F60833 
foreign key (equipamento_id) 
references equipamento;
alter table pdv 
add constraint FK_3DAEEC63 
foreign key (serie_nfce_id) 
references serie_nota;
alter table pdv 
add constraint FK_7E13FDD3 
foreign key (serie_sat_id) 
references serie_nota;
alter table pdv 
add constraint FK_9402CD91 
foreign key (serie_nfe_id) 
references serie_nota;
alter table pdv 
add constraint FK_E6A47886 
foreign key (impressora_id) 
references impressora;
alter table pos 
add constraint FK_65F0D250 
foreign key (adquirente_id) 
references adquirente;
alter table sefaz 
add constraint FK_49B4F1F8 
foreign key (sefaz_url_id) 
references sefaz_url;
alter table venda_cliente 
add constraint FK_1CB090E6 
foreign key (cidade_codigo_ibge) 
references cidade;
alter table venda_financeiro 
add constraint FK_144B8C0A 
foreign key (venda_id) 
references venda;
alter table venda_financeiro 
add constraint FK_999067DE 
foreign key (forma_pagamento_id) 
references forma_pagamento;
alter table venda_item 
add constraint FK_A11A1AF1 
foreign key (venda_id) 
references venda;
alter table venda 
add constraint FK_F81B9C53 
foreign key (movimento_diario_id) 
references movimento_diario;
create sequence seq_adquirente;
create sequence seq_aliquota;
create sequence seq_email;
create sequence seq_configuracao_servico;
create sequence seq_emissao;
create sequence seq_empresa;
create sequence seq_equipamento;
create sequence seq_forma_pagamento;
create sequence seq_impressora;
create sequence seq_inutilizacao;
create sequence seq_movimento_diario;
create sequence seq_pdv;
create sequence seq_pos;
create sequence seq_relatorio_gerencial;
create sequence seq_sefaz;
create sequence seq_serie_nota;
create sequence seq_totalizador_nao_fiscal;
create sequence seq_url_consulta;
create sequence seq_usuario;
create sequence seq_venda_historico;
create sequence seq_venda;
alter table aliquota add constraint uq_aliquota_valor_servico unique (valor, servico);
