/*
 * Static helpers shared by the forms. They read trimmed text or numbers from Metro text boxes,
 * show message and confirmation boxes, run required-field checks that focus the empty control,
 * load and reset combos, test the OS version and apply a per-state rule that turns off the
 * optional-sale parameter. Each validation helper shows its own message and returns whether the
 * input is acceptable, so callers can simply stop on false.
 */
using MetroFramework;
using MetroFramework.Controls;
using MetroFramework.Forms;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace SelneVex.Utils
{
    public class Funcoes
    {
        /// <summary>
        /// Because of the trim, a field holding only spaces reads as an empty string.
        /// </summary>
        public static string GetTexto(MetroTextBox campo) => campo.Text.ToString().Trim();

        public static string ObterDiretorioBackup(bool manager)
        {
            string retornar = Application.StartupPath;
            MineTra.Funcoes.ValidarContraBarraDiretorio(ref retornar);
            // The date segment uses the local clock in year_month_day form, so each day gets its
            // own folder. The last segment is SOLUCAO_FISCAL when manager is true and PAF
            // otherwise.
            retornar += string.Format(@"BKP_SOLUCAO_FISCAL\{0}\", DateTime.Now.ToString("yyyy_MM_dd"));

            return retornar + (manager ?@"SOLUCAO_FISCAL\" : @"PAF\");
        }

        /// <summary>
        /// Empty or non-integer text such as "12a" returns valorDefault, which is 0 unless given.
        /// </summary>
        public static int GetTextoNumerico(MetroTextBox campo, int valorDefault = 0) => 
            !int.TryParse(GetTexto(campo), out int retornoValor) ? valorDefault : retornoValor;

        /// <summary>
        /// Parsing follows the current culture, so the accepted decimal separator depends on the
        /// machine's regional settings.
        /// </summary>
        public static decimal GetTextoDecimal(MetroTextBox campo, decimal valorDefault = 0) => 
            !decimal.TryParse(GetTexto(campo), out decimal retornoValor) ? valorDefault : retornoValor;

        /// <summary>
        /// Returns true only when the user answers Yes.
        /// </summary>
        public static bool RealizarConfirmacao(MetroForm form, string mensagem) => DialogResult.Yes.Equals(
                MetroMessageBox.Show(form, mensagem, "Confirmação", MessageBoxButtons.YesNo, MessageBoxIcon.Question));

        public static void ExibirMensagem(MetroForm form, string mensagem, MessageBoxIcon icone = MessageBoxIcon.Asterisk, int tamanhoJanela = 200) => 
            MetroMessageBox.Show(form, mensagem, "Atenção", MessageBoxButtons.OK, icone, tamanhoJanela);

        public static void ExibirMensagemComFoco(MetroForm form, string mensagem, MetroTextBox campo, MessageBoxIcon icone = MessageBoxIcon.Asterisk, int tamanhoJanela = 200)
        {
            ExibirMensagem(form, mensagem, icone, tamanhoJanela);
            campo.Focus();
        }

        public static bool ValidarPreenchimento(MetroForm form, MetroTextBox campo)
        {
            // retornar is true when the field is empty, so the method returns the opposite: true
            // means the field is filled.
            bool retornar = string.IsNullOrWhiteSpace(GetTexto(campo));
            if (retornar)
                ExibirMensagemComFoco(form, "Informação é obrigatória", campo, MessageBoxIcon.Error);

            return !retornar;
        }

        public static bool ValidarPreenchimento(MetroForm form, MetroComboBox combo)
        {
            // Only "no selection" (index -1) counts as empty, so a default option added by
            // CarregarCombo at index 0 passes the check.
            bool retornar = combo.SelectedIndex < 0;
            if (retornar)
            {
                ExibirMensagem(form, "Informação é obrigatória", MessageBoxIcon.Error);
                combo.Focus();
            }

            return !retornar;
        }

        public static void CarregarCombo<T>(MetroComboBox combo, List<T> itens, string opcaoPadrao = "")
        {
            combo.Items.Clear();
            // A default option is added only when it is not blank, and it always comes first,
            // ahead of the items in list order.
            if(!string.IsNullOrWhiteSpace(opcaoPadrao))
                combo.Items.Add((object)opcaoPadrao);

            foreach (T t in itens) 
                combo.Items.Add(t);
        }

        public static void LimparComponentes(Control.ControlCollection controles)
        {
            foreach (var controle in controles)
            {
                if (controle is MetroTextBox)
                {
                    ((MetroTextBox)controle).Clear();
                }
                else if (controle is MetroComboBox)
                {
                    MetroComboBox combo = (MetroComboBox)controle;
                    // Resets each combo to its first item, which is the default option when one
                    // was loaded, or to no selection when the combo is empty. Only this collection
                    // is visited, so controls inside nested containers are left unchanged.
                    combo.SelectedIndex = combo.Items.Count > 0 ? 0 : -1;
                }
            }
        }

        public static bool VerificaSeWindowsXP()
        {
            var os = Environment.OSVersion;
            var platforma = os.Platform;

            // True for NT major version 5 or lower.
            if (platforma == PlatformID.Win32NT && os.Version.Major <= 5) return true;

            return false;
        }

        public static bool VerificaWindows8Maior()
        {
            var os = Environment.OSVersion;
            var platforma = os.Platform;

            // True for NT 6.2 or later. For example, 6.1 returns false, while 6.3 and 10.0 return
            // true.
            if (platforma == PlatformID.Win32NT && (os.Version.Major > 6 || (os.Version.Major == 6 && os.Version.Minor >= 2))) return true;

            return false;
        }

        /// <summary>
        /// A fixed list of four names, returned as a new list on every call.
        /// </summary>
        public static List<string> GetImpressorasDLL() => 
            new List<string> { "BEMATECH", "DARUMA", "EPSON", "ELGIN" };

        /// <summary>
        /// Disables the optional-sale parameter when the state is SP under CONVENIO_1162, and for
        /// an empty state or any state listed in the switch whatever the convenio. Every other
        /// combination leaves the parameter unchanged.
        /// </summary>
        public static void ValidaPermissaoVendaOpcional(string uf, DradaRen.Objetos.Enums.TSolucao convenio, MetroToggle togVendaOpcional = null)
        {
            if (DradaRen.Objetos.Enums.TSolucao.CONVENIO_1162.Equals(convenio) && uf.Equals("SP"))
            {
                DesabilitarVendaOpcional(togVendaOpcional);
            }
            else
            {
                switch (uf)
                {
                    case "":
                    case "RS":
                    case "DF":
                    case "PB":
                    case "RN":
                        DesabilitarVendaOpcional(togVendaOpcional);
                        break;
                }
            }
        }

        /// <summary>
        /// The toggle is optional, and "N" is saved even when no toggle is passed. Any failure is
        /// rethrown as a plain Exception with the original message appended.
        /// </summary>
        private static void DesabilitarVendaOpcional(MetroToggle togVendaOpcional)
        {
            try
            {
                if (togVendaOpcional != null)
                {
                    togVendaOpcional.Checked = false;
                    togVendaOpcional.Enabled = false;
                }

                new DradaRen.Persistencia.Servicos.ParametroService().Salvar(
                    new DradaRen.Entidades.Parametro((int)DradaRen.Objetos.Enums.TParametro.VENDA_OPCIONAL, "N"));
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format("Falha ao ao salvar parâmetro venda opcional. {0}", ex.Message));
            }
        }

    }
}
