using System.Security.Cryptography.X509Certificates;

namespace DeclaratiiANAF.Classes
{
    /// <summary>
    /// Certificatul digital ales (de pe token/smart card) cu care programul se autentifica la ANAF.
    /// </summary>
    public class SmartCard
    {
        public X509Certificate2 SelectedCertificate { get; set; }
    }
}
