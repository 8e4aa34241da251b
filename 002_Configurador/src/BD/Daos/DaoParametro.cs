/*
 * Reads and writes parameter rows in EN0600, where A0600_01 is the numeric id and A0600_02 is the
 * value stored as bytes. Salvar probes with Obter to choose between UPDATE and INSERT.
 */
using System;
using Configurador.Classes;
using Configurador.Excecoes;

namespace Configurador.BD.Daos
{
    class DaoParametro
    {
        public Parametro Obter(int id)
        {
            ConexaoFactory.GetConexaoPaf().Abrir();
            Parametro parametro = new Parametro();
          
            var reader = ConexaoFactory.GetConexaoPaf().Executar($"SELECT A0600_02 FROM EN0600 WHERE A0600_01 = { id }");
            if(!reader.Read())
            {
                ConexaoFactory.GetConexaoPaf().Fechar();
                throw new InexistenteException("Registro não encontrado");
            }

            parametro.id = id;
            // GetBytes with a null buffer returns the field length. That length sizes the array
            // before the second call copies the bytes into it.
            var bytearray = new byte[reader.GetBytes(0, 0, null, 0, int.MaxValue)];
            if (bytearray.Length > 0)
            {
                reader.GetBytes(0, 0, bytearray, 0, bytearray.Length);
                parametro.valor = "";
                for (int pos = 0; pos < bytearray.Length; pos++)
                {
                    // Each byte maps to the char with the same code, so byte 65 becomes "A".
                    parametro.valor += Convert.ToChar(bytearray[pos]).ToString();
                }
            }
            else
            {
                parametro.valor = string.Empty;
            }
            ConexaoFactory.GetConexaoPaf().Fechar();

            return parametro;
        }

        public void Salvar(Parametro parametro)
        {
            var sql = string.Empty;
            try
            {
                // Obter opens and closes the connection itself, so this probe is finished before
                // Salvar opens the connection again below.
                new DaoParametro().Obter(parametro.id);
                sql = $"UPDATE EN0600 SET A0600_02 = @parametro WHERE A0600_01 = { parametro.id }";
            }
            catch (InexistenteException)
            {
                sql = $"INSERT INTO EN0600 VALUES({ parametro.id }, @parametro)";
            }

            ConexaoFactory.GetConexaoPaf().Abrir();
            ConexaoFactory.GetConexaoPaf().Salvar(sql, parametro.GetValorBinario());
            ConexaoFactory.GetConexaoPaf().Fechar();
        }
    }
}
