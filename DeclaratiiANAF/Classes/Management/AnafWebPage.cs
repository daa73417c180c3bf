/*
 * Sends one synchronous HTTP request, optionally with a client certificate, and follows 301/302
 * redirects itself. On success the response body goes into both _raspuns and the TaskResult
 * message. Callers set the public fields and then call Navigate. _url is overwritten with every
 * redirect target, so afterwards it holds the last URL requested. Instances with _saveCookies
 * share one static cookie jar, so a session cookie set by one request is sent by later ones. Other
 * instances get a new, empty jar on every hop.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using ControlLibrary2015;

namespace DeclaratiiANAF.Classes.Management
{
    /// <summary>
    /// Geamanul sincron al SPVHandler.SPVWebPage pentru portalul de declaratii: o cerere cu
    /// certificatul ales, redirectionari urmate de mana, raspunsul text in _raspuns.
    /// Cookie-urile sesiunii ANAF sunt comune tuturor paginilor care le salveaza.
    /// </summary>
    public class AnafWebPage
    {
        /// <summary>
        /// This jar is static and lives for the whole process. Every instance that sets
        /// _saveCookies reads and writes it.
        /// </summary>
        private static CookieContainer cookies = new CookieContainer();

        public string _url;
        public string _method = "POST";
        public string _contentType = "application/x-www-form-urlencoded";
        public string _postData = "";
        public byte[] _byteArray;
        public string _raspuns = "";
        public bool _saveCookies = false;
        /// <summary>
        /// The timeout is in milliseconds and applies to each hop separately, so a chain of
        /// redirects can take several times this long.
        /// </summary>
        public int _timeout = 10000;
        public System.Security.Cryptography.X509Certificates.X509Certificate2 cert = null;

        public TaskResult Navigate()
        {
            TaskResult res = new TaskResult();
            HttpWebResponse response = null;
            try
            {
                // Every pass closes the previous hop's response and builds a fresh request with
                // the same method, certificate and body. A POST is therefore re-sent to each
                // redirect target.
                do
                {
                    response?.Close();
                    HttpWebRequest request = (HttpWebRequest)WebRequest.Create(_url);
                    request.Timeout = _timeout;
                    // Automatic redirects are off so that every hop carries the certificate and
                    // cookie jar chosen here, and so that _url follows the current location.
                    request.AllowAutoRedirect = false;
                    request.Method = _method;
                    request.CookieContainer = _saveCookies ? cookies : new CookieContainer();
                    if (cert != null)
                        request.ClientCertificates.Add(cert);
                    if (_method == "POST")
                    {
                        // A non-null _byteArray takes precedence over _postData, which is sent as
                        // UTF-8 text.
                        byte[] continut = _byteArray ?? Encoding.UTF8.GetBytes(_postData);
                        request.ContentType = _contentType;
                        request.ContentLength = continut.Length;
                        using (Stream s = request.GetRequestStream())
                            s.Write(continut, 0, continut.Length);
                    }
                    response = (HttpWebResponse)request.GetResponse();
                    string newLocation = response.Headers.Get("Location");
                    if (!string.IsNullOrEmpty(newLocation))
                        _url = new Uri(new Uri(_url), newLocation).ToString();
                } while (response.StatusCode == HttpStatusCode.Found || response.StatusCode == HttpStatusCode.MovedPermanently);

                // Ending on a URL that contains "hangup" or "logout" counts as a refused login:
                // Success stays false and _raspuns is not filled.
                if (response.ResponseUri.AbsoluteUri.Contains("hangup") || response.ResponseUri.AbsoluteUri.Contains("logout"))
                {
                    res.Message = "Nu s-a putut realiza autentificarea! Incercati mai tarziu!";
                    return res;
                }
                using (StreamReader sr = new StreamReader(response.GetResponseStream()))
                    _raspuns = sr.ReadToEnd();
                res.Message = _raspuns;
                res.Success = true;
            }
            catch (WebException wex) when (wex.Response != null)
            {
                // HTTP error statuses arrive as a WebException that carries a response. The error
                // page body becomes the message, Success stays false and _raspuns keeps its
                // previous value.
                using (StreamReader sr = new StreamReader(wex.Response.GetResponseStream()))
                    res.Message = sr.ReadToEnd();
            }
            catch (Exception ex)
            {
                // Everything else lands here, including a WebException without a response, such as
                // a timeout or a name lookup failure.
                _raspuns = ex.Message;
                res.Message = Functions.GetFullErrorMessage(ex, true);
            }
            finally
            {
                response?.Close();
            }
            return res;
        }
    }
}
