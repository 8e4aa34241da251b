/*
 * Lists the certificates in the local machine's personal store and finds one of them by serial
 * number. One instance acts as the loader. Its constructor binds the store. CarregarCertificados
 * fills listaCertificados with a new CertificadoDigital per certificate, holding its subject,
 * serial and expiry. Obter reopens the store and returns the X509Certificate2 whose SerialNumber
 * equals this.serial. Both methods open the store read-only and close it again before they return.
 * Equality and hashing go by serial alone.
 */
using log4net;
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Security.Cryptography.X509Certificates;

namespace DradaRen.Objetos {

    public class CertificadoDigital {

        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Bound once in the constructor and reopened by each method, so every call reads the store
        /// as it is at that moment.
        /// </summary>
        private X509Store stores;
        public string texto { get; set; }
        public string serial { get; set; }
        public bool tipoA3 { get; set; }
        public bool gravarLog { get; set; }
        public string diretorioIntegracaoA3 { get; set; }
        public DateTime dataVencimento { get; set; }

        public List<CertificadoDigital> listaCertificados { get; set; }

        public CertificadoDigital() {
            stores = new X509Store(StoreName.My, StoreLocation.LocalMachine);
            listaCertificados = new List<CertificadoDigital>();
        }

        public void CarregarCertificados() {
            this.stores.Open(OpenFlags.ReadOnly);
            X509Certificate2Enumerator x509Certificate2Enumerator = this.stores.Certificates.GetEnumerator();
            while (x509Certificate2Enumerator.MoveNext()) {
                X509Certificate2 x509Certificate2 = x509Certificate2Enumerator.Current;
                CertificadoDigital dto = new CertificadoDigital();
                dto.texto = x509Certificate2.Subject;
                dto.serial = x509Certificate2.GetSerialNumberString();
                // The expiry comes back as text formatted for the current culture and is parsed
                // back with that same culture.
                dto.dataVencimento = Convert.ToDateTime(x509Certificate2.GetExpirationDateString());
                listaCertificados.Add(dto);
            }
            this.stores.Close();
        }


        /// <summary>
        /// Returns null both when no certificate matches and when reading the store throws; in the
        /// second case the exception is logged first.
        /// </summary>
        public X509Certificate2 Obter() {
            try {
                this.stores.Open(OpenFlags.ReadOnly);
                X509Certificate2Enumerator x509Certificate2Enumerator = this.stores.Certificates.GetEnumerator();
                while (x509Certificate2Enumerator.MoveNext()) {
                    X509Certificate2 x509Certificate2 = x509Certificate2Enumerator.Current;
                    // Both sides are the hex serial strings produced by the certificate class,
                    // compared with ordinary case-sensitive string equality.
                    if (x509Certificate2.SerialNumber.Equals(this.serial)) {
                        this.stores.Close();
                        return x509Certificate2;
                    }
                }
                this.stores.Close();
                return null;
            } catch (Exception exception) {
                this.stores.Close();
                log.Error(exception);
                return null;
            }
        }

        public override string ToString() {
            return this.texto ?? string.Empty;
        }

        /// <summary>
        /// Returns false whenever this instance has a blank serial, even when compared with itself.
        /// </summary>
        public override bool Equals(object obj) {
            CertificadoDigital certificadoDigital = obj as CertificadoDigital;
            return certificadoDigital != null && !string.IsNullOrWhiteSpace(this.serial) && this.serial.Equals(certificadoDigital.serial);
        }

        public override int GetHashCode() {
            return this.serial.GetHashCode();
        }
    }

}
