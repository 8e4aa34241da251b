/*
 * Checks how ParametroService stores and reads EN0600 values and what ConexaoFactory reports when
 * a connection fails. The raw column is read through a connection of its own, so the stored bytes
 * are compared apart from the service's decoding.
 */
using System;
using Configurador.BD;
using Configurador.BD.Servicos;
using Configurador.Classes;
using Configurador.Utils;
using FirebirdSql.Data.FirebirdClient;
using Xunit;

namespace Configurador.Tests
{
    /// <summary>EN0600 keeps each value one byte per character (Latin-1), and the connection's errors.</summary>
    [Collection("OPaf")]
    public class ParametroTests
    {
        private static byte[] LerBytes(int id)
        {
            // A separate Firebird connection outside ConexaoFactory, so the stored column comes
            // back as raw bytes.
            using (var conexao = new FbConnection($"User={BancoOPaf.Usuario};Password={BancoOPaf.Senha};Database={BancoOPaf.Banco};DataSource=127.0.0.1"))
            using (var comando = new FbCommand("SELECT A0600_02 FROM EN0600 WHERE A0600_01 = @id", conexao))
            {
                conexao.Open();
                comando.Parameters.AddWithValue("@id", id);
                return (byte[])comando.ExecuteScalar();
            }
        }

        [Fact]
        public void ValorGravaUmBytePorCaractereEVoltaIgual()
        {
            var servico = new ParametroService();
            servico.Salvar(new Parametro(9001, "Ação; é"));
            // Saving the same id again replaces the value. The 7-character first value must leave
            // no trailing byte after the 6-character second one.
            servico.Salvar(new Parametro(9001, "Açúcar"));

            Assert.Equal("Açúcar", servico.Obter(9001).valor);
            // In Latin-1, A is 0x41, ç is 0xE7 and ú is 0xFA, and c, a, r keep their ASCII codes:
            // six bytes for six characters.
            Assert.Equal(new byte[] { 0x41, 0xE7, 0xFA, 0x63, 0x61, 0x72 }, LerBytes(9001));
        }

        [Fact]
        public void ParametroAusenteDaOPadrao()
        {
            // An id with no row returns a parameter carrying the supplied default.
            Assert.Equal("padrão", new ParametroService().Obter(9002, "padrão").valor);
        }

        [Fact]
        public void ConexaoRecusadaDizOMotivo()
        {
            try
            {
                // CriarConexao only replaces the settings the services use, so the wrong password
                // fails when the connection is opened.
                ConexaoFactory.CriarConexao(BancoOPaf.Usuario, "errada", BancoOPaf.Banco);
                Assert.Equal(Mensagem.MSG_ERRO_DADOS_INVALIDOS_BD,
                    Assert.Throws<Exception>(() => ConexaoFactory.GetConexaoPaf().Abrir()).Message);

                ConexaoFactory.CriarConexao(BancoOPaf.Usuario, BancoOPaf.Senha, "/var/lib/firebird/3.0/data/NAO_EXISTE.FDB");
                // A missing database file surfaces through the first service call, with the file
                // name in the message.
                Assert.Contains("NAO_EXISTE.FDB", Assert.ThrowsAny<Exception>(() => new EmpresaService().Obter()).Message);
            }
            finally
            {
                // Restores the fixture's connection so later tests in the collection reach the
                // real database.
                ConexaoFactory.CriarConexao(BancoOPaf.Usuario, BancoOPaf.Senha, BancoOPaf.Banco);
            }
        }
    }
}
