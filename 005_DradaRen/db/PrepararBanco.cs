// Passo de instalação do banco "BDEvleVia", executado por criar_banco.sh na pasta do DradaRen.exe compilado (onde
// estão o ZentaTor.xml e as bibliotecas). Grava, pelo próprio código do DradaRen, o que depende dele:
//  - parâmetro 5: a versão simplificada do DradaRen.exe, comparada por ParametroService.ValidarVersaoAplicacao;
//  - usuário SUPORTE (se SENHA_SUPORTE estiver definida): login e senha cifrados por Criptografia via UsuarioService.
using DradaRen.Entidades;
using DradaRen.Excecoes;
using DradaRen.Persistencia.Servicos;
using System;

namespace DradaRen.Instalacao
{
    public static class PrepararBanco
    {
        public static int Main()
        {
            string versao = MineTra.Funcoes.GetVersaoSimplificada(DradaRen.Utils.Funcoes.ObterVersaoAplicativo());
            new ParametroService().Salvar(new Parametro(5, versao));
            Console.WriteLine($"Parâmetro 5 (versão da aplicação) = {versao}");

            string senhaSuporte = Environment.GetEnvironmentVariable("SENHA_SUPORTE");
            if (string.IsNullOrWhiteSpace(senhaSuporte))
            {
                Console.WriteLine("SENHA_SUPORTE não definida: usuário SUPORTE não gravado");
                return 0;
            }

            UsuarioService usuarioService = new UsuarioService();
            try
            {
                usuarioService.Obter("SUPORTE");
                Console.WriteLine("Usuário SUPORTE já cadastrado");
            }
            catch (InexistenteException)
            {
                usuarioService.Salvar(new Usuario("SUPORTE", senhaSuporte));
                Console.WriteLine("Usuário SUPORTE gravado");
            }
            return 0;
        }
    }
}
