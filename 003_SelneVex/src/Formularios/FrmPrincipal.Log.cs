/*
 * Adds a log4net logger to the main form through this part of the partial FrmPrincipal class, so
 * code in any part of the class can use it. The logger is named after the declaring type, found by
 * reflection.
 */
using MetroFramework;
using MetroFramework.Forms;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Security.Cryptography.X509Certificates;
using System.Net;
using Newtonsoft.Json;
using System.Runtime.Serialization.Json;
using System.Security.Cryptography.Xml;
using System.Security.Cryptography;
using System.Net.Http;
using DradaRen.Entidades;
using DradaRen.Persistencia.Servicos;
using System.Runtime.Remoting.Messaging;
using DradaRen.Utils;
using System.Linq.Expressions;
using System.Drawing.Text;
using DradaRen.Objetos;
using System.ServiceProcess;
using Microsoft.Reporting.WinForms;
using System.Reflection;
using MetroFramework.Components;
using System.Security.Policy;
using static System.Net.WebRequestMethods;
using static System.Runtime.CompilerServices.RuntimeHelpers;
using System.Net.NetworkInformation;
using System.Security.Principal;

namespace SelneVex.Formularios
{
    public partial class FrmPrincipal : MetroForm
    {
        /// <summary>
        /// Because the field is static readonly, every form instance shares one logger and it
        /// cannot be replaced.
        /// </summary>
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

    }
}
