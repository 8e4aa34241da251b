/*
 * Substituto do equipamento SAT (CF-e-SAT) para Linux/Mono.
 *
 * Está no lugar das bibliotecas dos fabricantes (BemaSAT.dll, DARUMA_SAT.dll, DIMEP_SAT.dll, ELGIN_SAT.dll,
 * EPSON_SAT.dll, GERSAT.dll, KRYPTUS_SAT.dll, NITERE_SAT.dll, SWEDA_SAT.dll, TANCA_SAT.dll, URANO_SAT.dll)
 * que 005 Solucao/TipoSat/Sat*.cs importam com [DllImport]; o App.config aponta cada nome para esta biblioteca
 * com <dllmap>. Exporta as doze funções com os mesmos argumentos e responde no formato separado por '|' que
 * Objetos/Retornos/Retorno*.cs leem: EnviarDadosVenda devolve o CF-e recebido completado (chave, ide, valores
 * calculados) em base64, CancelarUltimaVenda o CFeCanc da última venda, e as outras os campos de cada resposta.
 *
 * Configuração (variáveis de ambiente):
 *   SATSTUB_CODIGO_ATIVACAO     código aceito (padrão 12345678)
 *   SATSTUB_CODIGO_EMERGENCIA   código de emergência para TrocarCodigoDeAtivacao (opção 2)
 *   SATSTUB_CUF                 cUF da chave enquanto AtivarSAT não informar outro (padrão 35)
 *   SATSTUB_NUMERO_SERIE        número de série, 9 dígitos (padrão 900012345)
 *   SATSTUB_ATIVADO             0 = equipamento ainda não ativado (padrão 1)
 *   SATSTUB_DIR                 pasta do estado e do log (padrão /var/tmp/DradaRen/SAT)
 * Estado (número do último CF-e, última venda, bloqueio, rede, código trocado) em <dir>/estado; log em <dir>/sat.log.
 */
#define _GNU_SOURCE
#include <pthread.h>
#include <stdarg.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/stat.h>
#include <time.h>
#include <unistd.h>

#define EXPORTA __attribute__((visibility("default")))

/* ---------- texto dinâmico ---------- */
typedef struct { char *p; size_t n, cap; } Texto;

static void tx_addn(Texto *t, const char *s, size_t n)
{
    if (t->n + n + 1 > t->cap) {
        t->cap = (t->n + n + 1) * 2 + 256;
        t->p = realloc(t->p, t->cap);
    }
    memcpy(t->p + t->n, s, n);
    t->n += n;
    t->p[t->n] = 0;
}
static void tx_add(Texto *t, const char *s) { tx_addn(t, s, strlen(s)); }
static void tx_fmt(Texto *t, const char *fmt, ...)
{
    char buf[1024];
    va_list ap;
    va_start(ap, fmt);
    vsnprintf(buf, sizeof buf, fmt, ap);
    va_end(ap);
    tx_add(t, buf);
}

/* Resposta devolvida ao chamador: uma por thread, válida até a próxima chamada da mesma thread. */
static __thread Texto resposta;
static pthread_mutex_t trava = PTHREAD_MUTEX_INITIALIZER;

/* ---------- XML mínimo: localizar elementos e valores ---------- */

/* Início de "<tag" (seguido de espaço, '>' ou '/') entre ini e fim. */
static const char *achar(const char *ini, const char *fim, const char *tag)
{
    size_t n = strlen(tag);
    for (const char *p = ini; p && p + n + 1 < fim; p++) {
        p = memchr(p, '<', fim - p);
        if (!p || p + n + 1 >= fim) return NULL;
        if (!strncmp(p + 1, tag, n) && strchr(" >/", p[n + 1])) return p;
    }
    return NULL;
}

/* Elemento <tag ...>conteudo</tag> ou <tag/>: devolve início do elemento e, por ponteiros, conteúdo e fim. */
static const char *elemento(const char *ini, const char *fim, const char *tag,
                            const char **cini, const char **cfim, const char **efim)
{
    const char *e = achar(ini, fim, tag), *gt, *p;
    char fecha[64];
    if (!e) return NULL;
    gt = memchr(e, '>', fim - e);
    if (!gt) return NULL;
    if (gt[-1] == '/') { *cini = *cfim = gt; *efim = gt + 1; return e; }
    snprintf(fecha, sizeof fecha, "</%s>", tag);
    p = memmem(gt, fim - gt, fecha, strlen(fecha));
    if (!p) return NULL;
    *cini = gt + 1; *cfim = p; *efim = p + strlen(fecha);
    return e;
}

static int valor(const char *ini, const char *fim, const char *tag, char *out, size_t n)
{
    const char *ci, *cf, *ef;
    out[0] = 0;
    if (!ini || !elemento(ini, fim, tag, &ci, &cf, &ef)) return 0;
    size_t k = (size_t)(cf - ci) < n - 1 ? (size_t)(cf - ci) : n - 1;
    memcpy(out, ci, k);
    out[k] = 0;
    return 1;
}

static int atributo(const char *ini, const char *fim, const char *nome, char *out, size_t n)
{
    char chave[64];
    const char *gt = memchr(ini, '>', fim - ini), *p, *q;
    out[0] = 0;
    snprintf(chave, sizeof chave, " %s=\"", nome);
    if (!gt || !(p = memmem(ini, gt - ini, chave, strlen(chave)))) return 0;
    p += strlen(chave);
    if (!(q = memchr(p, '"', gt - p))) return 0;
    snprintf(out, n, "%.*s", (int)(q - p), p);
    return 1;
}

/* Copia src inserindo ins logo depois (ou antes) da primeira ocorrência de marca; sem marca, copia igual. */
static char *inserir(const char *src, const char *marca, const char *ins, int depois)
{
    const char *p = strstr(src, marca);
    Texto t = {0};
    if (!p) { tx_add(&t, src); return t.p; }
    if (depois) p += strlen(marca);
    tx_addn(&t, src, p - src);
    tx_add(&t, ins);
    tx_add(&t, p);
    return t.p;
}
static void trocar(char **s, const char *marca, const char *ins, int depois)
{
    char *n = inserir(*s, marca, ins, depois);
    free(*s);
    *s = n;
}

/* ---------- números (sem strtod/printf %f: o processo Mono pode estar com locale pt_BR) ---------- */
static double numero(const char *s)
{
    double v = 0, f = 0.1;
    int neg = 0;
    while (*s == ' ') s++;
    if (*s == '-') { neg = 1; s++; }
    for (; *s >= '0' && *s <= '9'; s++) v = v * 10 + (*s - '0');
    if (*s == '.' || *s == ',')
        for (s++; *s >= '0' && *s <= '9'; s++, f /= 10) v += (*s - '0') * f;
    return neg ? -v : v;
}
static long centavos(double v) { return (long)(v * 100.0 + (v < 0 ? -0.5 : 0.5) + (v < 0 ? -1e-7 : 1e-7)); }
static double r2(double v) { return centavos(v) / 100.0; }
static const char *fmt2(double v, char *buf)
{
    long c = centavos(v);
    sprintf(buf, "%s%ld.%02ld", c < 0 ? "-" : "", labs(c) / 100, labs(c) % 100);
    return buf;
}
static int so_digitos(const char *s, size_t n) { if (strlen(s) != n) return 0; for (; *s; s++) if (*s < '0' || *s > '9') return 0; return 1; }

/* ---------- base64 e SHA-256 ---------- */
static void base64(Texto *t, const unsigned char *d, size_t n)
{
    static const char tb[] = "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789+/";
    for (size_t i = 0; i < n; i += 3) {
        uint32_t v = d[i] << 16 | (i + 1 < n ? d[i + 1] << 8 : 0) | (i + 2 < n ? d[i + 2] : 0);
        char q[4] = { tb[v >> 18 & 63], tb[v >> 12 & 63], i + 1 < n ? tb[v >> 6 & 63] : '=', i + 2 < n ? tb[v & 63] : '=' };
        tx_addn(t, q, 4);
    }
}

static const uint32_t K[64] = {
    0x428a2f98,0x71374491,0xb5c0fbcf,0xe9b5dba5,0x3956c25b,0x59f111f1,0x923f82a4,0xab1c5ed5,0xd807aa98,0x12835b01,
    0x243185be,0x550c7dc3,0x72be5d74,0x80deb1fe,0x9bdc06a7,0xc19bf174,0xe49b69c1,0xefbe4786,0x0fc19dc6,0x240ca1cc,
    0x2de92c6f,0x4a7484aa,0x5cb0a9dc,0x76f988da,0x983e5152,0xa831c66d,0xb00327c8,0xbf597fc7,0xc6e00bf3,0xd5a79147,
    0x06ca6351,0x14292967,0x27b70a85,0x2e1b2138,0x4d2c6dfc,0x53380d13,0x650a7354,0x766a0abb,0x81c2c92e,0x92722c85,
    0xa2bfe8a1,0xa81a664b,0xc24b8b70,0xc76c51a3,0xd192e819,0xd6990624,0xf40e3585,0x106aa070,0x19a4c116,0x1e376c08,
    0x2748774c,0x34b0bcb5,0x391c0cb3,0x4ed8aa4a,0x5b9cca4f,0x682e6ff3,0x748f82ee,0x78a5636f,0x84c87814,0x8cc70208,
    0x90befffa,0xa4506ceb,0xbef9a3f7,0xc67178f2 };
#define ROR(x, n) ((x) >> (n) | (x) << (32 - (n)))
static void sha256(const unsigned char *d, size_t n, unsigned char out[32])
{
    uint32_t h[8] = { 0x6a09e667,0xbb67ae85,0x3c6ef372,0xa54ff53a,0x510e527f,0x9b05688c,0x1f83d9ab,0x5be0cd19 };
    size_t total = ((n + 9 + 63) / 64) * 64;
    unsigned char *m = calloc(total, 1);
    memcpy(m, d, n);
    m[n] = 0x80;
    for (int i = 0; i < 8; i++) m[total - 1 - i] = (unsigned char)((uint64_t)n * 8 >> (8 * i));
    for (size_t b = 0; b < total; b += 64) {
        uint32_t w[64], a[8];
        for (int i = 0; i < 16; i++) w[i] = (uint32_t)m[b + 4 * i] << 24 | (uint32_t)m[b + 4 * i + 1] << 16 | (uint32_t)m[b + 4 * i + 2] << 8 | m[b + 4 * i + 3];
        for (int i = 16; i < 64; i++)
            w[i] = w[i - 16] + (ROR(w[i - 15], 7) ^ ROR(w[i - 15], 18) ^ w[i - 15] >> 3) + w[i - 7] + (ROR(w[i - 2], 17) ^ ROR(w[i - 2], 19) ^ w[i - 2] >> 10);
        memcpy(a, h, sizeof a);
        for (int i = 0; i < 64; i++) {
            uint32_t t1 = a[7] + (ROR(a[4], 6) ^ ROR(a[4], 11) ^ ROR(a[4], 25)) + ((a[4] & a[5]) ^ (~a[4] & a[6])) + K[i] + w[i];
            uint32_t t2 = (ROR(a[0], 2) ^ ROR(a[0], 13) ^ ROR(a[0], 22)) + ((a[0] & a[1]) ^ (a[0] & a[2]) ^ (a[1] & a[2]));
            memmove(a + 1, a, 7 * sizeof(uint32_t));
            a[4] += t1;
            a[0] = t1 + t2;
        }
        for (int i = 0; i < 8; i++) h[i] += a[i];
    }
    free(m);
    for (int i = 0; i < 32; i++) out[i] = (unsigned char)(h[i / 4] >> (24 - 8 * (i % 4)));
}
static void hash64(Texto *t, const char *s)
{
    unsigned char h[32];
    sha256((const unsigned char *)s, strlen(s), h);
    base64(t, h, 32);
}

/* ---------- configuração, estado e log ---------- */
#define MAX_ITENS 48
typedef struct { char chave[32]; char valor[160]; } Item;
static Item estado[MAX_ITENS];
static int n_estado;
static char dir_estado[512];

static const char *conf(const char *env, const char *padrao)
{
    const char *e = getenv(env);
    return e && *e ? e : padrao;
}

static const char *est(const char *chave)
{
    for (int i = 0; i < n_estado; i++) if (!strcmp(estado[i].chave, chave)) return estado[i].valor;
    return "";
}
static void est_def(const char *chave, const char *v)
{
    int i;
    for (i = 0; i < n_estado && strcmp(estado[i].chave, chave); i++) ;
    if (i == n_estado) { if (n_estado == MAX_ITENS) return; n_estado++; }
    snprintf(estado[i].chave, sizeof estado[i].chave, "%s", chave);
    snprintf(estado[i].valor, sizeof estado[i].valor, "%s", v);
}

static void carregar_estado(void)
{
    char cam[600], linha[256];
    snprintf(dir_estado, sizeof dir_estado, "%s", conf("SATSTUB_DIR", "/var/tmp/DradaRen/SAT"));
    for (char *p = dir_estado + 1; *p; p++) if (*p == '/') { *p = 0; mkdir(dir_estado, 0777); *p = '/'; }
    mkdir(dir_estado, 0777);
    n_estado = 0;
    snprintf(cam, sizeof cam, "%s/estado", dir_estado);
    FILE *f = fopen(cam, "r");
    if (!f) return;
    while (fgets(linha, sizeof linha, f)) {
        char *ig = strchr(linha, '=');
        if (!ig) continue;
        *ig = 0;
        ig[1 + strcspn(ig + 1, "\r\n")] = 0;
        est_def(linha, ig + 1);
    }
    fclose(f);
}

static void salvar_estado(void)
{
    char cam[600], tmp[620];
    snprintf(cam, sizeof cam, "%s/estado", dir_estado);
    snprintf(tmp, sizeof tmp, "%s.tmp", cam);
    FILE *f = fopen(tmp, "w");
    if (!f) return;
    for (int i = 0; i < n_estado; i++) fprintf(f, "%s=%s\n", estado[i].chave, estado[i].valor);
    fclose(f);
    rename(tmp, cam);
}

static void agora(char *data, char *hora, char *carimbo)
{
    time_t t = time(NULL);
    struct tm tm;
    localtime_r(&t, &tm);
    if (data) strftime(data, 9, "%Y%m%d", &tm);
    if (hora) strftime(hora, 7, "%H%M%S", &tm);
    if (carimbo) strftime(carimbo, 15, "%Y%m%d%H%M%S", &tm);
}

static void registrar_log(const char *tipo, const char *mensagem)
{
    char cam[600], carimbo[16];
    agora(NULL, NULL, carimbo);
    snprintf(cam, sizeof cam, "%s/sat.log", dir_estado);
    FILE *f = fopen(cam, "a");
    if (!f) return;
    fprintf(f, "%s|SAT|%s|%s\n", carimbo, tipo, mensagem);
    fclose(f);
}

static const char *codigo_atual(void)
{
    const char *c = est("codigo_ativacao");
    return *c ? c : conf("SATSTUB_CODIGO_ATIVACAO", "12345678");
}
static const char *numero_serie(void) { return conf("SATSTUB_NUMERO_SERIE", "900012345"); }
static int ativado(void)
{
    const char *a = est("ativado");
    return *a ? !strcmp(a, "1") : strcmp(conf("SATSTUB_ATIVADO", "1"), "0") != 0;
}
static int codigo_valido(const char *codigo) { return codigo && !strcmp(codigo, codigo_atual()); }

/* Abre a resposta: carrega o estado dentro da trava. */
static void iniciar(void)
{
    pthread_mutex_lock(&trava);
    carregar_estado();
    resposta.n = 0;
    tx_add(&resposta, "");
}
static const char *concluir(int salvar, const char *operacao)
{
    char msg[300];
    if (salvar) salvar_estado();
    snprintf(msg, sizeof msg, "%s => %.200s", operacao, resposta.p);
    for (char *p = msg; *p; p++) if (*p == '\n') *p = ' ';
    registrar_log("info", msg);
    pthread_mutex_unlock(&trava);
    return resposta.p;
}
/* Resposta só com o cabeçalho: numeroSessao|EEEEE|mensagem|cod|mensagemSEFAZ */
static const char *simples(int sessao, const char *codigo, const char *mensagem, int salvar, const char *op)
{
    tx_fmt(&resposta, "%d|%s|%s||", sessao, codigo, mensagem);
    return concluir(salvar, op);
}

/* ---------- chave do CF-e ---------- */
static int digito_mod11(const char *chave43)
{
    int soma = 0, peso = 2;
    for (int i = (int)strlen(chave43) - 1; i >= 0; i--) {
        soma += (chave43[i] - '0') * peso;
        peso = peso == 9 ? 2 : peso + 1;
    }
    int dv = 11 - soma % 11;
    return dv >= 10 ? 0 : dv;
}

/* Monta chave (44 dígitos), cNF, nCFe e cDV; avança o número do CF-e no estado. */
static void nova_chave(const char *cnpj, const char *data, char *chave, char *cnf, char *ncfe, int *cdv)
{
    char cuf[8], base[48];
    long n = atol(est("ncfe")) + 1;
    if (n > 999999) n = 1;
    sprintf(ncfe, "%06ld", n);
    est_def("ncfe", ncfe);
    snprintf(cuf, sizeof cuf, "%s", *est("cuf") ? est("cuf") : conf("SATSTUB_CUF", "35"));
    sprintf(cnf, "%06ld", (long)(((unsigned)time(NULL) * 2654435761u ^ (unsigned)getpid() * 40503u ^ (unsigned)n * 97u) % 1000000u));
    snprintf(base, sizeof base, "%.2s%.4s%.14s59%.9s%s%s", cuf, data + 2, cnpj, numero_serie(), ncfe, cnf);
    *cdv = digito_mod11(base);
    sprintf(chave, "%s%d", base, *cdv);
}

static void grupo_ide(Texto *x, const char *chave, const char *cnf, const char *ncfe, int cdv, const char *data,
                      const char *hora, const char *cnpj_sh, const char *sign_ac, const char *qr, const char *caixa)
{
    tx_fmt(x, "<ide><cUF>%.2s</cUF><cNF>%s</cNF><mod>59</mod><nserieSAT>%s</nserieSAT><nCFe>%s</nCFe>"
              "<dEmi>%s</dEmi><hEmi>%s</hEmi><cDV>%d</cDV><tpAmb>2</tpAmb>", chave, cnf, numero_serie(), ncfe, data, hora, cdv);
    tx_fmt(x, "<CNPJ>%s</CNPJ><signAC>", cnpj_sh);
    tx_add(x, sign_ac);
    tx_fmt(x, "</signAC><assinaturaQRCODE>%s</assinaturaQRCODE><numeroCaixa>%s</numeroCaixa></ide>", qr, caixa);
}

static void assinatura(Texto *x, const char *chave, const char *original)
{
    Texto s = {0};
    char *conteudo = strdup(original);   /* original pode estar dentro de x, que cresce abaixo */
    tx_fmt(x, "<Signature xmlns=\"http://www.w3.org/2000/09/xmldsig#\"><SignedInfo><Reference URI=\"#CFe%s\"><DigestValue>", chave);
    hash64(x, conteudo);
    tx_add(x, "</DigestValue></Reference></SignedInfo><SignatureValue>");
    tx_add(&s, numero_serie());
    tx_add(&s, conteudo);
    hash64(x, s.p);
    tx_add(x, "</SignatureValue></Signature>");
    free(s.p);
    free(conteudo);
}

/* assinaturaQRCODE: resumo de chave + data/hora + valor + CPF/CNPJ (o SAT real assina com a chave dele). */
static void assinatura_qr(char *out, const char *chave, const char *data, const char *hora, const char *vcfe, const char *doc)
{
    Texto s = {0}, b = {0};
    tx_fmt(&s, "%s|%s%s|%s|%s|%s", chave, data, hora, vcfe, doc, numero_serie());
    hash64(&b, s.p);
    snprintf(out, 64, "%s", b.p);
    free(s.p);
    free(b.p);
}

/* ---------- funções exportadas ---------- */

EXPORTA const char *ConsultarSAT(int numeroSessao)
{
    iniciar();
    return simples(numeroSessao, "08000", "SAT em operacao", 0, "ConsultarSAT");
}

EXPORTA const char *AtivarSat(int numeroSessao, int tipoCertificado, const char *codigoAtivacao, const char *cnpj, int codigoUf)
{
    char cuf[8];
    iniciar();
    if (ativado() && tipoCertificado == 1) return simples(numeroSessao, "04003", "SAT ja ativado", 0, "AtivarSAT");
    if (ativado() && !codigo_valido(codigoAtivacao)) return simples(numeroSessao, "04001", "Codigo de ativacao invalido", 0, "AtivarSAT");
    if (!cnpj || !so_digitos(cnpj, 14)) return simples(numeroSessao, "04002", "SEFAZ nao reconhece este SAT (CNPJ invalido)", 0, "AtivarSAT");
    if (codigoUf < 11 || codigoUf > 53) return simples(numeroSessao, "04005", "Erro no processo de certificacao (cUF invalido)", 0, "AtivarSAT");
    if (!codigoAtivacao || strlen(codigoAtivacao) < 8 || strlen(codigoAtivacao) > 32)
        return simples(numeroSessao, "04001", "Codigo de ativacao invalido", 0, "AtivarSAT");
    sprintf(cuf, "%02d", codigoUf);
    est_def("ativado", "1");
    est_def("codigo_ativacao", codigoAtivacao);
    est_def("cnpj_contribuinte", cnpj);
    est_def("cuf", cuf);
    tx_fmt(&resposta, "%d|04000|Ativado corretamente|||", numeroSessao);
    if (tipoCertificado != 1) {          /* ICP-Brasil: o equipamento devolve o pedido de certificado (CSR) */
        Texto csr = {0};
        tx_fmt(&csr, "-----BEGIN CERTIFICATE REQUEST-----\nCN=%s:%s, C=BR, ST=%s\n-----END CERTIFICATE REQUEST-----\n", cnpj, numero_serie(), cuf);
        base64(&resposta, (unsigned char *)csr.p, csr.n);
        free(csr.p);
    }
    return concluir(1, "AtivarSAT");
}

EXPORTA const char *AssociarAssinatura(int numeroSessao, const char *codigoAtivacao, const char *concatenacaoCnpjs, const char *assinaturaCnpjs)
{
    iniciar();
    if (!codigo_valido(codigoAtivacao)) return simples(numeroSessao, "13001", "Codigo de ativacao invalido", 0, "AssociarAssinatura");
    if (!concatenacaoCnpjs || !so_digitos(concatenacaoCnpjs, 28) || !assinaturaCnpjs || !*assinaturaCnpjs)
        return simples(numeroSessao, "13003", "Assinatura fora do padrao informado", 0, "AssociarAssinatura");
    if (*est("cnpj_contribuinte") && strncmp(concatenacaoCnpjs + 14, est("cnpj_contribuinte"), 14))
        return simples(numeroSessao, "13004", "CNPJ do contribuinte diferente do ativado", 0, "AssociarAssinatura");
    char sh[16];
    snprintf(sh, sizeof sh, "%.14s", concatenacaoCnpjs);
    est_def("cnpj_software_house", sh);
    est_def("assinatura_ac", assinaturaCnpjs);   /* guardada até 159 caracteres: basta para conferir a vinculação */
    return simples(numeroSessao, "13000", "Assinatura do AC Registrada", 1, "AssociarAssinatura");
}

EXPORTA const char *AtualizarSoftwareSAT(int numeroSessao, const char *codigoAtivacao)
{
    iniciar();
    if (!codigo_valido(codigoAtivacao)) return simples(numeroSessao, "14001", "Codigo de ativacao invalido", 0, "AtualizarSoftwareSAT");
    return simples(numeroSessao, "14000", "Software atualizado com sucesso", 0, "AtualizarSoftwareSAT");
}

EXPORTA const char *BloquearSAT(int numeroSessao, const char *codigoAtivacao)
{
    iniciar();
    if (!codigo_valido(codigoAtivacao)) return simples(numeroSessao, "16001", "Codigo de ativacao invalido", 0, "BloquearSAT");
    if (!strcmp(est("bloqueado"), "1")) return simples(numeroSessao, "16003", "SAT ja bloqueado", 0, "BloquearSAT");
    est_def("bloqueado", "1");
    return simples(numeroSessao, "16000", "Equipamento SAT bloqueado com sucesso", 1, "BloquearSAT");
}

EXPORTA const char *DesbloquearSAT(int numeroSessao, const char *codigoAtivacao)
{
    iniciar();
    if (!codigo_valido(codigoAtivacao)) return simples(numeroSessao, "17001", "Codigo de ativacao invalido", 0, "DesbloquearSAT");
    if (strcmp(est("bloqueado"), "1")) return simples(numeroSessao, "17003", "SAT ja desbloqueado", 0, "DesbloquearSAT");
    est_def("bloqueado", "0");
    return simples(numeroSessao, "17000", "Equipamento SAT desbloqueado com sucesso", 1, "DesbloquearSAT");
}

EXPORTA const char *TrocarCodigoDeAtivacao(int numeroSessao, const char *codigoAtivacao, int tipoCodigoCodigoAtivacao,
                                           const char *novoCodigo, const char *confirmacaoNovoCodigo)
{
    iniciar();
    if (tipoCodigoCodigoAtivacao == 2) {
        const char *emergencia = conf("SATSTUB_CODIGO_EMERGENCIA", "");
        if (!*emergencia || !codigoAtivacao || strcmp(codigoAtivacao, emergencia))
            return simples(numeroSessao, "18002", "Codigo de ativacao de emergencia incorreto", 0, "TrocarCodigoDeAtivacao");
    } else if (!codigo_valido(codigoAtivacao)) {
        return simples(numeroSessao, "18001", "Codigo de ativacao invalido", 0, "TrocarCodigoDeAtivacao");
    }
    if (!novoCodigo || !confirmacaoNovoCodigo || strcmp(novoCodigo, confirmacaoNovoCodigo))
        return simples(numeroSessao, "18003", "Codigo de ativacao novo e confirmacao nao conferem", 0, "TrocarCodigoDeAtivacao");
    if (strlen(novoCodigo) < 8 || strlen(novoCodigo) > 32)
        return simples(numeroSessao, "18003", "Codigo de ativacao novo fora do padrao (8 a 32 caracteres)", 0, "TrocarCodigoDeAtivacao");
    est_def("codigo_ativacao", novoCodigo);
    return simples(numeroSessao, "18000", "Codigo de ativacao alterado com sucesso", 1, "TrocarCodigoDeAtivacao");
}

EXPORTA const char *ConfigurarInterfaceDeRede(int numeroSessao, const char *codigoAtivacao, const char *xmlConfiguracao)
{
    static const char *campos[] = { "tipoLan", "lanIP", "lanMask", "lanGW", "lanDNS1", "lanDNS2" };
    char v[160];
    iniciar();
    if (!codigo_valido(codigoAtivacao)) return simples(numeroSessao, "12001", "Codigo de ativacao invalido", 0, "ConfigurarInterfaceDeRede");
    const char *fim = xmlConfiguracao ? xmlConfiguracao + strlen(xmlConfiguracao) : NULL;
    if (!fim || !achar(xmlConfiguracao, fim, "config") || !valor(xmlConfiguracao, fim, "tipoInter", v, sizeof v))
        return simples(numeroSessao, "12002", "Dados de rede invalidos", 0, "ConfigurarInterfaceDeRede");
    for (size_t i = 0; i < sizeof campos / sizeof *campos; i++)
        if (valor(xmlConfiguracao, fim, campos[i], v, sizeof v)) est_def(campos[i], v);
    return simples(numeroSessao, "12000", "Rede Configurada com Sucesso", 1, "ConfigurarInterfaceDeRede");
}

EXPORTA const char *ConsultarStatusOperacional(int numeroSessao, const char *codigoAtivacao)
{
    char carimbo[16];
    const char *s = numero_serie();
    iniciar();
    if (!codigo_valido(codigoAtivacao)) return simples(numeroSessao, "10001", "Codigo de ativacao invalido", 0, "ConsultarStatusOperacional");
    agora(NULL, NULL, carimbo);
    long emitidos = atol(est("emitidos"));
    tx_fmt(&resposta, "%d|10000|Resposta com Sucesso.|||", numeroSessao);
    /* NSERIE|TIPO_LAN|LAN_IP|LAN_MAC|LAN_MASK|LAN_GW|LAN_DNS_1|LAN_DNS_2|STATUS_LAN|NIVEL_BATERIA|MT_TOTAL|MT_USADA| */
    tx_fmt(&resposta, "%s|%s|%s|02:00:%.2s:%.2s:%.2s:%.2s|%s|%s|%s|%s|CONECTADO|ALTO|4 GB|%ld KB|",
           s, *est("tipoLan") ? est("tipoLan") : "DHCP", *est("lanIP") ? est("lanIP") : "127.0.0.1", s + 1, s + 3, s + 5, s + 7,
           *est("lanMask") ? est("lanMask") : "255.0.0.0", *est("lanGW") ? est("lanGW") : "127.0.0.1",
           *est("lanDNS1") ? est("lanDNS1") : "127.0.0.1", *est("lanDNS2") ? est("lanDNS2") : "127.0.0.1", emitidos * 4);
    /* DH_ATUAL|VER_SB|VER_LAYOUT|ULTIMO_CF-E-SAT|LISTA_INICIAL|LISTA_FINAL|DH_CFE|DH_ULTIMA|CERT_EMISSAO|CERT_VENCIMENTO|ESTADO_OPERACAO */
    tx_fmt(&resposta, "%s|01.00.00|00.07|%s|%s|%s|%s|%s|20250101|20300101|%s", carimbo, est("ultima_chave"),
           est("primeira_chave"), est("ultima_chave"), est("ultima_emissao"), est("ultima_emissao"),
           !strcmp(est("bloqueado"), "1") ? "2" : "0");
    return concluir(0, "ConsultarStatusOperacional");
}

EXPORTA const char *ExtrairLogs(int numeroSessao, const char *codigoAtivacao)
{
    char cam[600], buf[4096];
    Texto log = {0};
    size_t n;
    iniciar();
    if (!codigo_valido(codigoAtivacao)) return simples(numeroSessao, "15001", "Codigo de ativacao invalido", 0, "ExtrairLogs");
    snprintf(cam, sizeof cam, "%s/sat.log", dir_estado);
    FILE *f = fopen(cam, "r");
    tx_add(&log, "");
    if (f) { while ((n = fread(buf, 1, sizeof buf, f)) > 0) tx_addn(&log, buf, n); fclose(f); }
    tx_fmt(&resposta, "%d|15000|Transferencia completa|||", numeroSessao);
    base64(&resposta, (unsigned char *)log.p, log.n);
    free(log.p);
    return concluir(0, "ExtrairLogs");
}

/* Completa o CF-e de venda como o SAT: valores de item, tributos, totais, troco, ide e chave. */
EXPORTA const char *EnviarDadosVenda(int numeroSessao, const char *codigoAtivacao, const char *xmlVenda)
{
    const char *ci, *cf, *ef, *fim, *inf_i, *inf_f, *p;
    char versao[16], cnpj_sh[32], sign_ac[400], caixa[8], cnpj[32], doc[32], v[64], b1[32], b2[32];
    char data[9], hora[7], carimbo[16], chave[48], cnf[8], ncfe[8], qr[64];
    int cdv, n_itens = 0;
    double base[500], vprod[500], tot_prod = 0, tot_desc = 0, tot_outro = 0, tot_icms = 0, tot_pis = 0, tot_cofins = 0;
    double desc_sub = 0, acr_sub = 0, soma_base = 0, soma_mp = 0;

    iniciar();
    if (!codigo_valido(codigoAtivacao)) return simples(numeroSessao, "06001|0000", "Codigo de ativacao invalido", 0, "EnviarDadosVenda");
    if (!ativado()) return simples(numeroSessao, "06002|0000", "SAT ainda nao ativado", 0, "EnviarDadosVenda");
    if (!strcmp(est("bloqueado"), "1")) return simples(numeroSessao, "06006|0000", "SAT bloqueado pelo contribuinte", 0, "EnviarDadosVenda");
#define REJEITA(m) return simples(numeroSessao, "06010|1999", "Erro de validacao do conteudo: " m, 0, "EnviarDadosVenda")
    if (!xmlVenda) REJEITA("XML ausente");
    fim = xmlVenda + strlen(xmlVenda);
    if (!(inf_i = elemento(xmlVenda, fim, "infCFe", &ci, &cf, &ef))) REJEITA("grupo infCFe ausente");
    atributo(inf_i, fim, "versaoDadosEnt", versao, sizeof versao);
    inf_i = ci; inf_f = cf;
    const char *ide_i, *ide_f, *emit_i, *emit_f, *emit_e, *e2;
    if (!elemento(inf_i, inf_f, "ide", &ide_i, &ide_f, &ef)) REJEITA("grupo ide ausente");
    valor(ide_i, ide_f, "CNPJ", cnpj_sh, sizeof cnpj_sh);
    valor(ide_i, ide_f, "signAC", sign_ac, sizeof sign_ac);
    valor(ide_i, ide_f, "numeroCaixa", caixa, sizeof caixa);
    if (!(e2 = elemento(inf_i, inf_f, "emit", &emit_i, &emit_f, &emit_e))) REJEITA("grupo emit ausente");
    emit_i = e2;
    valor(emit_i, emit_e, "CNPJ", cnpj, sizeof cnpj);
    if (!so_digitos(cnpj, 14)) REJEITA("CNPJ do emitente invalido");
    if (*est("cnpj_contribuinte") && strcmp(cnpj, est("cnpj_contribuinte"))) REJEITA("CNPJ do emitente difere do contribuinte ativado");
    if (*est("cnpj_software_house") && (strcmp(cnpj_sh, est("cnpj_software_house")) || strncmp(sign_ac, est("assinatura_ac"), strlen(est("assinatura_ac")))))
        return simples(numeroSessao, "06004|0000", "Vinculacao do AC nao confere", 0, "EnviarDadosVenda");
    if (!achar(inf_i, inf_f, "det")) REJEITA("CF-e sem itens");
    if (!achar(inf_i, inf_f, "pgto")) REJEITA("grupo pgto ausente");

    const char *dest_i = NULL, *dest_e = NULL, *dci, *dcf;
    doc[0] = 0;
    if ((dest_i = elemento(inf_i, inf_f, "dest", &dci, &dcf, &dest_e)))
        if (!valor(dci, dcf, "CNPJ", doc, sizeof doc)) valor(dci, dcf, "CPF", doc, sizeof doc);

    const char *tot_i, *tot_c, *tot_cf, *tot_e;
    tot_i = elemento(inf_i, inf_f, "total", &tot_c, &tot_cf, &tot_e);
    if (tot_i) {
        if (valor(tot_c, tot_cf, "vDescSubtot", v, sizeof v)) desc_sub = numero(v);
        if (valor(tot_c, tot_cf, "vAcresSubtot", v, sizeof v)) acr_sub = numero(v);
    }

    /* 1ª passagem: valor de cada item para o rateio do desconto/acréscimo sobre o subtotal */
    for (p = inf_i; (p = achar(p, inf_f, "det")); p++) {
        const char *di, *df, *de, *pi, *pf, *pe;
        if (n_itens == 500) REJEITA("CF-e com mais de 500 itens");
        if (!elemento(p, inf_f, "det", &di, &df, &de) || !elemento(di, df, "prod", &pi, &pf, &pe)) REJEITA("item sem grupo prod");
        char q[32], vu[32], vd[32], vo[32];
        valor(pi, pf, "qCom", q, sizeof q);
        valor(pi, pf, "vUnCom", vu, sizeof vu);
        valor(pi, pf, "vDesc", vd, sizeof vd);
        valor(pi, pf, "vOutro", vo, sizeof vo);
        vprod[n_itens] = r2(numero(q) * numero(vu));
        base[n_itens] = vprod[n_itens] - numero(vd) + numero(vo);
        soma_base += base[n_itens];
        n_itens++;
        p = de - 1;
    }

    agora(data, hora, carimbo);
    nova_chave(cnpj, data, chave, cnf, ncfe, &cdv);

    Texto x = {0};
    tx_fmt(&x, "<CFe><infCFe Id=\"CFe%s\" versao=\"0.07\" versaoDadosEnt=\"%s\" versaoSB=\"010000\">", chave, versao);
    size_t pos_ide = x.n;              /* o ide entra aqui no fim, quando vCFe já é conhecido */
    tx_addn(&x, emit_i, emit_e - emit_i);
    if (dest_i) tx_addn(&x, dest_i, dest_e - dest_i); else tx_add(&x, "<dest/>");

    double resto_desc = desc_sub, resto_acr = acr_sub;
    int k = 0;
    for (p = inf_i; (p = achar(p, inf_f, "det")) && k < n_itens; p++, k++) {
        const char *di, *df, *de, *pi, *pf, *pe, *ii, *iif, *ie, *fecha_prod;
        char nitem[16], vd[32], vo[32], ins[160];
        elemento(p, inf_f, "det", &di, &df, &de);
        elemento(di, df, "prod", &pi, &pf, &pe);
        atributo(p, de, "nItem", nitem, sizeof nitem);
        valor(pi, pf, "vDesc", vd, sizeof vd);
        valor(pi, pf, "vOutro", vo, sizeof vo);
        double rat_desc = 0, rat_acr = 0;
        if (soma_base > 0) {
            rat_desc = k == n_itens - 1 ? resto_desc : r2(desc_sub * base[k] / soma_base);
            rat_acr = k == n_itens - 1 ? resto_acr : r2(acr_sub * base[k] / soma_base);
        }
        resto_desc = r2(resto_desc - rat_desc);
        resto_acr = r2(resto_acr - rat_acr);
        double vitem = r2(base[k]), bc_icms = r2(vitem - rat_desc + rat_acr);
        tot_prod += vprod[k]; tot_desc += numero(vd); tot_outro += numero(vo);

        /* prod: vProd depois de vUnCom; vItem e rateios antes de obsFiscoDet */
        Texto d = {0};
        tx_fmt(&d, "<det nItem=\"%s\">", nitem);
        char *prod = calloc(pf - pi + 1, 1);
        memcpy(prod, pi, pf - pi);
        snprintf(ins, sizeof ins, "<vProd>%s</vProd>", fmt2(vprod[k], b1));
        trocar(&prod, "</vUnCom>", ins, 1);
        snprintf(ins, sizeof ins, "<vItem>%s</vItem>", fmt2(vitem, b1));
        if (desc_sub > 0) { strcat(ins, "<vRatDesc>"); strcat(ins, fmt2(rat_desc, b2)); strcat(ins, "</vRatDesc>"); }
        if (acr_sub > 0) { strcat(ins, "<vRatAcr>"); strcat(ins, fmt2(rat_acr, b2)); strcat(ins, "</vRatAcr>"); }
        fecha_prod = strstr(prod, "<obsFiscoDet");
        if (fecha_prod) trocar(&prod, "<obsFiscoDet", ins, 0); else { char *t = prod; Texto u = {0}; tx_add(&u, t); tx_add(&u, ins); free(t); prod = u.p; }
        tx_add(&d, "<prod>"); tx_add(&d, prod); tx_add(&d, "</prod>");
        free(prod);

        /* imposto: vICMS, vPIS e vCOFINS calculados pelo equipamento */
        if (elemento(pe, df, "imposto", &ii, &iif, &ie)) {
            char *imp = calloc(iif - ii + 1, 1), pc[32], bc[32], q[32], al[32];
            memcpy(imp, ii, iif - ii);
            const char *fimp = imp + strlen(imp), *g, *gi, *gf, *ge;
            if ((g = elemento(imp, fimp, "ICMS00", &gi, &gf, &ge)) || (g = elemento(imp, fimp, "ICMSSN900", &gi, &gf, &ge))) {
                valor(gi, gf, "pICMS", pc, sizeof pc);
                double vicms = r2(bc_icms * numero(pc) / 100.0);
                tot_icms += vicms;
                snprintf(ins, sizeof ins, "<vICMS>%s</vICMS>", fmt2(vicms, b1));
                trocar(&imp, "</pICMS>", ins, 1);
            }
            static const char *grupos[2][4] = { { "PISAliq", "PISOutr", "PISQtde", "PIS" }, { "COFINSAliq", "COFINSOutr", "COFINSQtde", "COFINS" } };
            for (int t = 0; t < 2; t++) {
                for (int gidx = 0; gidx < 3; gidx++) {
                    fimp = imp + strlen(imp);
                    if (!(g = elemento(imp, fimp, grupos[t][gidx], &gi, &gf, &ge))) continue;
                    double vt;
                    if (gidx < 2 && valor(gi, gf, "vBC", bc, sizeof bc)) {
                        valor(gi, gf, t ? "pCOFINS" : "pPIS", al, sizeof al);
                        vt = r2(numero(bc) * numero(al));
                    } else {
                        valor(gi, gf, "qBCProd", q, sizeof q);
                        valor(gi, gf, "vAliqProd", al, sizeof al);
                        vt = r2(numero(q) * numero(al));
                    }
                    if (t) tot_cofins += vt; else tot_pis += vt;
                    char marca[32];
                    snprintf(marca, sizeof marca, "</%s>", grupos[t][gidx]);
                    snprintf(ins, sizeof ins, "<v%s>%s</v%s>", grupos[t][3], fmt2(vt, b1), grupos[t][3]);
                    trocar(&imp, marca, ins, 0);
                    break;
                }
            }
            tx_add(&d, "<imposto>"); tx_add(&d, imp); tx_add(&d, "</imposto>");
            free(imp);
        }
        tx_add(&d, "</det>");
        tx_add(&x, d.p);
        free(d.p);
        p = de - 1;
    }

    double vcfe = r2(tot_prod - tot_desc + tot_outro - desc_sub + acr_sub);
    char s_icms[32], s_prod[32], s_desc[32], s_pis[32], s_cof[32], s_out[32], s_cfe[32];
    tx_fmt(&x, "<total><ICMSTot><vICMS>%s</vICMS><vProd>%s</vProd><vDesc>%s</vDesc><vPIS>%s</vPIS><vCOFINS>%s</vCOFINS>"
               "<vPISST>0.00</vPISST><vCOFINSST>0.00</vCOFINSST><vOutro>%s</vOutro></ICMSTot><vCFe>%s</vCFe>",
           fmt2(tot_icms, s_icms), fmt2(tot_prod, s_prod), fmt2(tot_desc, s_desc), fmt2(tot_pis, s_pis),
           fmt2(tot_cofins, s_cof), fmt2(tot_outro, s_out), fmt2(vcfe, s_cfe));
    if (tot_i) {
        const char *g, *gi, *gf, *ge;
        if ((g = elemento(tot_c, tot_cf, "DescAcrEntr", &gi, &gf, &ge))) tx_addn(&x, g, ge - g);
        if ((g = elemento(tot_c, tot_cf, "vCFeLei12741", &gi, &gf, &ge))) tx_addn(&x, g, ge - g);
    }
    tx_add(&x, "</total>");

    /* pgto: meios recebidos e o troco */
    const char *pg_i, *pg_f, *pg_e, *m;
    elemento(inf_i, inf_f, "pgto", &pg_i, &pg_f, &pg_e);
    for (m = pg_i; (m = achar(m, pg_f, "MP")); m++) {
        const char *mi, *mf, *me;
        if (!elemento(m, pg_f, "MP", &mi, &mf, &me)) break;
        valor(mi, mf, "vMP", v, sizeof v);
        soma_mp += numero(v);
        m = me - 1;
    }
    if (centavos(soma_mp) < centavos(vcfe)) { free(x.p); REJEITA("valor dos meios de pagamento menor que o total do CF-e"); }
    tx_add(&x, "<pgto>");
    tx_addn(&x, pg_i, pg_f - pg_i);
    tx_fmt(&x, "<vTroco>%s</vTroco></pgto>", fmt2(soma_mp - vcfe, b1));
    {
        const char *g, *gi, *gf, *ge;
        if ((g = elemento(inf_i, inf_f, "infAdic", &gi, &gf, &ge))) tx_addn(&x, g, ge - g);
    }
    tx_add(&x, "</infCFe>");

    assinatura_qr(qr, chave, data, hora, s_cfe, doc);
    Texto ide = {0};
    grupo_ide(&ide, chave, cnf, ncfe, cdv, data, hora, cnpj_sh, sign_ac, qr, caixa);
    Texto cfe = {0};
    tx_addn(&cfe, x.p, pos_ide);
    tx_add(&cfe, ide.p);
    tx_add(&cfe, x.p + pos_ide);
    assinatura(&cfe, chave, cfe.p);
    tx_add(&cfe, "</CFe>");

    /* numeroSessao|EEEEE|CCCC|mensagem|cod|mensagemSEFAZ|arquivoCFeSAT|timeStamp|chaveConsulta|valorTotalCFe|CPFCNPJValue|assinaturaQRCODE */
    tx_fmt(&resposta, "%d|06000|0000|Emitido com sucesso + conteudo notas.|||", numeroSessao);
    base64(&resposta, (unsigned char *)cfe.p, cfe.n);
    tx_fmt(&resposta, "|%s|CFe%s|%s|%s|%s", carimbo, chave, s_cfe, doc, qr);

    est_def("ultima_chave", chave);
    est_def("ultima_emissao", carimbo);
    est_def("ultima_cnpj", cnpj);
    est_def("ultima_vcfe", s_cfe);
    est_def("ultima_doc", doc);
    est_def("ultima_cancelada", "0");
    if (!*est("primeira_chave")) est_def("primeira_chave", chave);
    sprintf(v, "%ld", atol(est("emitidos")) + 1);
    est_def("emitidos", v);
    free(x.p); free(ide.p); free(cfe.p);
    return concluir(1, "EnviarDadosVenda");
#undef REJEITA
}

/* Cancela o último CF-e emitido: gera o CFeCanc com chCanc, nova chave e número próprios. */
EXPORTA const char *CancelarUltimaVenda(int numeroSessao, const char *codigoAtivacao, const char *chaveCfe, const char *xmlCancelamento)
{
    const char *ci, *cf, *ef, *fim, *inf;
    char chcanc[64], cnpj_sh[32], sign_ac[400], caixa[8], doc[32];
    char data[9], hora[7], carimbo[16], chave[48], cnf[8], ncfe[8], qr[64], cnpj[32], vcfe[32], emissao[16];
    int cdv;

    iniciar();
    if (!codigo_valido(codigoAtivacao)) return simples(numeroSessao, "07001|0000", "Codigo de ativacao invalido", 0, "CancelarUltimaVenda");
    if (!strcmp(est("bloqueado"), "1")) return simples(numeroSessao, "07003|0000", "SAT bloqueado pelo contribuinte", 0, "CancelarUltimaVenda");
    if (!chaveCfe || strlen(chaveCfe) != 47 || strncmp(chaveCfe, "CFe", 3) || !*est("ultima_chave") ||
        strcmp(chaveCfe + 3, est("ultima_chave")) || !strcmp(est("ultima_cancelada"), "1"))
        return simples(numeroSessao, "07002|0000", "Cupom invalido", 0, "CancelarUltimaVenda");
    fim = xmlCancelamento ? xmlCancelamento + strlen(xmlCancelamento) : NULL;
    if (!fim || !(inf = elemento(xmlCancelamento, fim, "infCFe", &ci, &cf, &ef)) || !atributo(inf, fim, "chCanc", chcanc, sizeof chcanc) ||
        strcmp(chcanc, chaveCfe))
        return simples(numeroSessao, "07007|1999", "Erro de validacao do conteudo: chCanc difere da chave informada", 0, "CancelarUltimaVenda");
    const char *ide_i, *ide_f, *d_i, *d_f, *d_e, *dest;
    if (!elemento(ci, cf, "ide", &ide_i, &ide_f, &ef))
        return simples(numeroSessao, "07007|1999", "Erro de validacao do conteudo: grupo ide ausente", 0, "CancelarUltimaVenda");
    valor(ide_i, ide_f, "CNPJ", cnpj_sh, sizeof cnpj_sh);
    valor(ide_i, ide_f, "signAC", sign_ac, sizeof sign_ac);
    valor(ide_i, ide_f, "numeroCaixa", caixa, sizeof caixa);

    snprintf(cnpj, sizeof cnpj, "%s", est("ultima_cnpj"));
    snprintf(vcfe, sizeof vcfe, "%s", est("ultima_vcfe"));
    snprintf(doc, sizeof doc, "%s", est("ultima_doc"));
    snprintf(emissao, sizeof emissao, "%s", est("ultima_emissao"));
    agora(data, hora, carimbo);
    nova_chave(cnpj, data, chave, cnf, ncfe, &cdv);
    assinatura_qr(qr, chave, data, hora, vcfe, doc);

    Texto x = {0}, ide = {0};
    tx_fmt(&x, "<CFeCanc><infCFe Id=\"CFe%s\" chCanc=\"%s\" versao=\"0.07\"><dEmi>%.8s</dEmi><hEmi>%.6s</hEmi>",
           chave, chaveCfe, emissao, emissao + 8);
    grupo_ide(&ide, chave, cnf, ncfe, cdv, data, hora, cnpj_sh, sign_ac, qr, caixa);
    tx_add(&x, ide.p);
    tx_fmt(&x, "<emit><CNPJ>%s</CNPJ></emit>", cnpj);
    if ((dest = elemento(ci, cf, "dest", &d_i, &d_f, &d_e))) tx_addn(&x, dest, d_e - dest); else tx_add(&x, "<dest/>");
    tx_fmt(&x, "<total><vCFe>%s</vCFe></total></infCFe>", vcfe);
    assinatura(&x, chave, x.p);
    tx_add(&x, "</CFeCanc>");

    tx_fmt(&resposta, "%d|07000|0000|Cupom cancelado com sucesso + conteudo CF-e-SAT cancelado.|||", numeroSessao);
    base64(&resposta, (unsigned char *)x.p, x.n);
    tx_fmt(&resposta, "|%s|CFe%s|%s|%s|%s", carimbo, chave, vcfe, doc, qr);

    est_def("ultima_cancelada", "1");
    est_def("ultima_chave", chave);
    est_def("ultima_emissao", carimbo);
    free(x.p); free(ide.p);
    return concluir(1, "CancelarUltimaVenda");
}
