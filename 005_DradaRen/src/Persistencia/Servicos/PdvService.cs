/*
 * Reads and updates PDV records through a new DaoPdv per call. Counter, GT, licence and status
 * changes all follow the same path: load the PDV by number, change fields in memory, then write it
 * back through Salvar. ObterComContadorAtualizado combines the load with a counter increment, so
 * callers receive a PDV that has already been saved with the new count.
 */
using DradaRen.Objetos;
using DradaRen.Objetos.Enums;
using DradaRen.Persistencia.Daos;
using System;
using System.Collections.Generic;

namespace DradaRen.Persistencia.Servicos
{
    public class PdvService
    {
        public Objetos.Pdv Obter(int numeroPdv)
        {
            DaoPdv daoPdv = new DaoPdv();
            return daoPdv.Obter(numeroPdv);
        }

        public void AtualizarContador(Objetos.Pdv pdv, TContador tipoContador)
        {
            // Each listed counter type bumps its own field, and any value not listed falls through
            // to coo; for example, TContador.CFC with cfc at 7 leaves cfc at 8.
            switch (tipoContador)
            {
                case TContador.CCF:
                    pdv.ccf++;
                    break;
                case TContador.CDC:
                    pdv.cdc++;
                    break;
                case TContador.CER:
                    pdv.cer++;
                    break;
                case TContador.CFC:
                    pdv.cfc++;
                    break;
                case TContador.CRO:
                    pdv.cro++;
                    break;
                case TContador.CRZ:
                    pdv.crz++;
                    break;
                case TContador.GNF:
                    pdv.gnf++;
                    break;
                case TContador.GRG:
                    pdv.grg++;
                    break;
                default:
                    pdv.coo++;
                    break;
            }

            // The save happens here, so a caller that changes more fields afterwards must save
            // again.
            Salvar(pdv);
        }

        public Objetos.Pdv ObterComContadorAtualizado(int numeroPdv, TContador tipoContador)
        {
            Objetos.Pdv pdv = Obter(numeroPdv);
            AtualizarContador(pdv, tipoContador);
            return pdv;
        }

        public void Salvar(Objetos.Pdv pdv)
        {
            new DaoPdv().Salvar(pdv);
        }

        public void Excluir(Objetos.Pdv pdv)
        {
            new DaoPdv().Excluir(pdv);
        }

        public List<Objetos.Pdv> Listar()
        {
            return new DaoPdv().Listar("id");
        }

        public List<Objetos.Pdv> ListarPorImpressora(int impressoraId)
        {
            return new DaoPdv().ListarPdvPorImpressora(impressoraId);
        }

        public List<Objetos.Pdv> Filtrar(string campo, object valor, bool valorExato = false)
        {
            return new DaoPdv().Filtrar(campo, valor, valorExato);
        }

        public void AtualizarIdentificaoApp(int numeroPdv, string identificacao)
        {
            Objetos.Pdv pdv = Obter(numeroPdv);
            pdv.identificacaoAplicativo = identificacao;
            Salvar(pdv);
        }

        /// <summary>
        /// The increment is added to the stored running total, so gt 100.00 plus 12.50 saves
        /// 112.50, and a negative value lowers it.
        /// </summary>
        public void AtualizarGt(int numeroPdv, decimal valorIncremental)
        {
            Objetos.Pdv pdv = Obter(numeroPdv);
            pdv.gt += valorIncremental;
            Salvar(pdv);
        }

        public void InativarPdv(int numeroPdv)
        {
            Objetos.Pdv pdv = Obter(numeroPdv);
            pdv.inativo = true;
            Salvar(pdv);
        }

        public void AtualizarDadosLicenca(int numeroPdv, string licenca)
        {
            Objetos.Pdv pdv = Obter(numeroPdv);
            // A null licence deactivates the PDV and stores an empty string; any other value
            // reactivates it and is stored trimmed.
            pdv.inativo = licenca == null;
            pdv.licencaCriptografada = licenca == null ? string.Empty : licenca.Trim();
            // Only the date part is kept, so the recorded check time is midnight of the current
            // local day.
            pdv.dataUltimaVerificacaoAtualizacaoLicenca = DateTime.Now.Date;
            Salvar(pdv);
        }
    }
}
