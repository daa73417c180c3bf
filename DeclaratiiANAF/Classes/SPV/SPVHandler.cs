/*
 * Calls ANAF web services with the certificate chosen on the smart card. Each public method of
 * SPVHandler first runs global.IsCertificateOK and returns its result unchanged on failure. It
 * then fills a fresh SPVWebPage with URL, method, body and certificate and awaits Navigate.
 * Navigate follows redirects itself and returns text replies in TaskResult.Message, while binary
 * replies land in the page's _byteArray. The download methods pass those bytes to SaveFile, and
 * the e-Factura methods pick the test or production path from global.TESTMODE.
 */
using ControlLibrary2015;
using ControlLibrary2015.ANAF;
using static ControlLibrary2015.ANAF.SPV;
using DeclaratiiANAF.Classes;
using Newtonsoft.Json;
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.ServiceModel.Security;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;

namespace DeclaratiiANAF.Classes.SPV
{
    /// <summary>
    /// Has no fields; each call creates its own SPVWebPage, so calls share no cookies or request
    /// state.
    /// </summary>
    public class SPVHandler
    {
        /// <summary>
        /// Holds the settings and results of one request. Callers set the public fields, call
        /// Navigate, then read Message or, for binary replies, _byteArray and
        /// _byteArrayContentType.
        /// </summary>
        internal class SPVWebPage
        {
            /// <summary>
            /// Navigate replaces this with an empty container at the start of each call, and both
            /// navigate methods do so after a general failure. With Navigate, cookies therefore
            /// last only across the redirect hops of a single call.
            /// </summary>
            public CookieContainer cookies;
            public HttpWebRequest _request;
            public HttpWebResponse _response;

            public string _url;
            public string _method;
            public string _contentType;
            public string _postData;
            /// <summary>
            /// Used in both directions: before a POST it is the body and takes precedence over
            /// _postData when already set; after a non-text reply it holds the downloaded bytes.
            /// </summary>
            public byte[] _byteArray;
            public string _byteArrayContentType;
            /// <summary>
            /// The general catch blocks store only the plain exception message here.
            /// </summary>
            public string _raspuns;
            public bool _saveCookies;
            /// <summary>
            /// Passed to HttpWebRequest.Timeout, so it is in milliseconds; the default 10000 gives
            /// ten seconds to each hop.
            /// </summary>
            public int _timeout;
            public object _asbytearray;
            public string _err;

            public System.Security.Cryptography.X509Certificates.X509Certificate2 cert = null;

            /// <summary>
            /// Defaults to a form-encoded POST with an empty body and cookie copying off; the
            /// SPVHandler methods override the method and cookie saving per call.
            /// </summary>
            public SPVWebPage()
            {
                this._method = "POST";
                this._contentType = "application/x-www-form-urlencoded";
                this._postData = "";
                this._raspuns = "";
                this._saveCookies = false;
                this._timeout = 10000;
                this._asbytearray = false;
                this._err = "";
            }
            /// <summary>
            /// Performs the request and its redirects with blocking calls only, so the whole
            /// exchange finishes before the returned task completes. Success is false when an
            /// exception occurs, when the final address contains hangup or logout, or when a text
            /// reply carries an eroare field; Message then holds the reason.
            /// </summary>
            public async Task<TaskResult> Navigate()
            {
                // Because each call gets a new container, cookies from an earlier Navigate on the
                // same object are not sent.
                cookies = new CookieContainer();
                TaskResult res = new TaskResult();
                try
                {
                    Stream s;
                    // Each pass sends one request. The loop repeats while the reply is 302 or 301,
                    // re-sending the same method and body to the address from Location.
                    do
                    {
                        _response?.Dispose();

                        Uri initialAddress = new Uri(_url);

                        _request = (HttpWebRequest)WebRequest.Create(_url);
                        _request.Timeout = this._timeout;
                        // Redirects are followed by hand, so each hop is a fresh request that gets
                        // the shared cookie container and the client certificate.
                        _request.AllowAutoRedirect = false;
                        _request.KeepAlive = true;
                        _request.UserAgent = "Mozilla/4.0 (compatible; MSIE 7.0; Windows NT 6.2; WOW64; Trident/7.0; .NET4.0C; .NET4.0E)";
                        _request.Method = _method;
                        _request.Referer = _url;
                        _request.CookieContainer = cookies;

                        if (cert != null)
                        {
                            _request.ClientCertificates.Add(cert);
                        }

                        if (_request.Method == "POST")
                        {
                            // The body is encoded from _postData only when no bytes were supplied,
                            // and the same bytes are reused on later hops of the redirect loop.
                            if (_byteArray == null) _byteArray = Encoding.UTF8.GetBytes(_postData);
                            _request.ContentType = _contentType;
                            _request.ContentLength = _byteArray.Length;
                            s = _request.GetRequestStream();
                            s.Write(_byteArray, 0, _byteArray.Length);
                            s.Close();
                        }

                        _response = (HttpWebResponse)_request.GetResponse();

                        string newLocation = _response.Headers.Get("Location");

                        // Copies the reply's cookies into the container, leaving out any cookie
                        // named MRHSHint.
                        if (this._saveCookies == true)
                        {
                            foreach (System.Net.Cookie cookie in _response.Cookies)
                            {
                                if (cookie.Name != "MRHSHint") cookies.Add(cookie);
                            }
                        }

                        // Location is resolved against the current address, so a relative value
                        // such as /next after a request to /a/b resolves to /next on the same
                        // host.
                        if (!string.IsNullOrEmpty(newLocation))
                        {
                            _url = new Uri(initialAddress, newLocation).ToString();
                            _response.Close();
                        }
                    } while (_response.StatusCode == HttpStatusCode.Found || _response.StatusCode == HttpStatusCode.MovedPermanently);
                    //daca s-a redirectionat pe hangup sau logout atunci am eroare
                    res.Success = true;
                    // The final address is checked after all redirects. Landing on a hangup or
                    // logout page is reported as failed authentication, and the body is not read.
                    if (this._response.ResponseUri.AbsoluteUri.Contains("hangup") || this._response.ResponseUri.AbsoluteUri.Contains("logout"))
                    {
                        res.Success = false;
                        res.Message = "Nu s-a putut realiza autentificarea! Incercati mai tarziu!";

                        _response.Close();
                        _response.Dispose();

                        return res;
                    }

                    s = _response.GetResponseStream();

                    // XML, any text/ type and JSON are read as a string. A reply containing the
                    // quoted key eroare is deserialized into EroareSPV and only its Eroare text is
                    // returned, with Success false.
                    if (_response.ContentType.Contains("application/xml") || _response.ContentType.Contains("text/") || _response.ContentType.Contains("json"))
                    {
                        StreamReader sr = new StreamReader(s);
                        res.Message = sr.ReadToEnd();
                        sr.Close();
                        if (res.Message.Contains("\"eroare\""))
                        {
                            res.Success = false;
                            res.Message = JsonConvert.DeserializeObject<EroareSPV>(res.Message).Eroare;
                        }

                    }
                    else
                    {
                        // Any other content type is treated as a file: it is read in chunks of at
                        // most 4096 bytes into memory and stored in _byteArray with its content
                        // type, and Message is left empty.
                        res.Message = "";
                        byte[] receiveBytes = new byte[4097];
                        MemoryStream memoryStream = new MemoryStream();
                        int readLength;
                        do
                        {
                            readLength = s.Read(receiveBytes, 0, 4096);
                            if (readLength > 0)
                            {
                                memoryStream.Write(receiveBytes, 0, readLength);
                            }
                        }
                        while (readLength > 0);

                        this._byteArray = memoryStream.ToArray();
                        memoryStream.Dispose();
                        _byteArrayContentType = _response.ContentType;
                    }

                    s.Close();
                    s.Dispose();
                    _response.Close();
                    _response.Dispose();

                }
                catch (SecurityNegotiationException sex)
                {
                    res.Message = "SecurityNegotiationException: " + Functions.GetFullErrorMessage(sex, true);
                    res.Success = false;
                }
                catch (WebException wex)
                {
                    // HttpWebRequest throws WebException for error status codes. When the server
                    // sent a reply, its body becomes the message, so the service's own error text
                    // reaches the caller.
                    if (wex.Response != null)
                    {
                        using (Stream resp = wex.Response.GetResponseStream())
                        {
                            using (StreamReader sr = new StreamReader(resp))
                            {
                                res.Message = sr.ReadToEnd();
                            }
                        }
                    }
                    else
                        res.Message = "WebException: " + Functions.GetFullErrorMessage(wex, true);
                    res.Success = false;
                }
                catch (Exception ex)
                {
                    // Besides setting the message, the general handler clears the cookie container
                    // and keeps the plain exception text in _raspuns.
                    _raspuns = ex.Message;
                    this.cookies = new CookieContainer();

                    res.Message = Functions.GetFullErrorMessage(ex, true);
                    res.Success = false;
                    return res;
                }

                return res;
            }

            /// <summary>
            /// Awaits the asynchronous request and reply calls and sets a cache policy. Unlike
            /// Navigate, it keeps the existing cookie container between calls, does not turn an
            /// eroare reply into a failure, and rebuilds cookies by parsing the raw Set-Cookie
            /// header.
            /// </summary>
            public async Task<TaskResult> Navigate_Old()
            {
                TaskResult status = new TaskResult();
                try
                {
                    Stream s;
                    do
                    {
                        _response?.Dispose();

                        Uri initialAddress = new Uri(_url);

                        this._request = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(this._url);
                        // CacheIfAvailable lets a cached copy answer the request instead of the
                        // server.
                        this._request.CachePolicy = new System.Net.Cache.HttpRequestCachePolicy(System.Net.Cache.HttpRequestCacheLevel.CacheIfAvailable);
                        this._request.Timeout = this._timeout;
                        this._request.AllowAutoRedirect = false;
                        this._request.KeepAlive = true;
                        this._request.ProtocolVersion = System.Net.HttpVersion.Version11;
                        this._request.UserAgent = "Mozilla/5.0 (Windows NT 10.0; WOW64; Trident/7.0; rv:11.0) like Gecko";
                        this._request.Method = this._method;
                        this._request.Referer = this._url;

                        this._request.CookieContainer = cookies;

                        if (cert != null)
                        {
                            _request.ClientCertificates.Add(this.cert);
                        }

                        if (this._request.Method == "POST")
                        {
                            if (this._byteArray == null) this._byteArray = System.Text.Encoding.UTF8.GetBytes(this._postData);
                            this._request.ContentType = this._contentType;
                            this._request.ContentLength = this._byteArray.Length;
                            s = await this._request.GetRequestStreamAsync();
                            s.Write(this._byteArray, 0, this._byteArray.Length);
                            s.Close();
                        }

                        this._response = (System.Net.HttpWebResponse)await this._request.GetResponseAsync();

                        string newLocation = this._response.Headers.Get("Location");

                        if (this._saveCookies == true)
                        {
                            string setCookie = this._response.Headers.Get("Set-Cookie");
                            if (setCookie != string.Empty)
                            {
                                setCookie = setCookie + ",";
                                string domain = new Uri(initialAddress, newLocation).Host;
                                // The container is replaced on every hop where cookie saving is
                                // on, so only the cookies parsed from the latest reply remain.
                                this.cookies = new System.Net.CookieContainer();
                                // Splits the header at commas not followed by whitespace, which
                                // keeps a comma and space inside an attribute value together; the
                                // comma appended above lets the last cookie match too. Example:
                                // "a=1; path=/,b=2; x=p, q" yields "a=1; path=/" and "b=2; x=p,
                                // q".
                                Regex re = new Regex(@"(.+?)(?:,)(?!\s)");
                                for (Match ma = re.Match(setCookie); ma.Success; ma = ma.NextMatch())
                                {
                                    string textCookie = ma.Groups[1].Captures[0].Value;
                                    string[] partiCookie = textCookie.Split(new char[] { ';' }, System.StringSplitOptions.RemoveEmptyEntries);
                                    // The part before the first ';' is split at its first '=' into
                                    // name and value, because [^=]+ cannot cross an '='; for
                                    // example "b=2=3" gives name b and value 2=3.
                                    Regex r = new Regex(@"([^=]+)\=(.+)");
                                    Match m = r.Match(partiCookie[0]);
                                    if (m.Success == true)
                                    {
                                        string cookieName = m.Groups[1].Captures[0].Value;
                                        string cookieValue = m.Groups[2].Captures[0].Value;
                                        // Every parsed cookie gets path / and the host of the
                                        // redirect target. Any expires attribute is replaced by
                                        // one year from now, and Secure is set when the text
                                        // contains the word secure anywhere.
                                        System.Net.Cookie cookie = new System.Net.Cookie(cookieName, cookieValue, @"/", domain);
                                        cookie.Secure = textCookie.Contains("secure");
                                        if (textCookie.Contains("expires")) cookie.Expires = System.DateTime.Now.AddYears(1);
                                        this.cookies.Add(cookie);
                                    }
                                }
                            }
                        }

                        if (!string.IsNullOrEmpty(newLocation))
                        {
                            _url = new Uri(initialAddress, newLocation).ToString();
                            _response.Close();
                        }
                    } while (this._response.StatusCode == System.Net.HttpStatusCode.Found || this._response.StatusCode == System.Net.HttpStatusCode.MovedPermanently);
                    //daca s-a redirectionat pe hangup sau logout atunci am eroare
                    if (this._response.ResponseUri.AbsoluteUri.Contains("hangup") || this._response.ResponseUri.AbsoluteUri.Contains("logout"))
                    {
                        status.Success = false;
                        status.Message = "Nu s-a putut realiza autentificarea! Incercati mai tarziu!";

                        this._response.Close();
                        return status;
                    }
                    s = _response.GetResponseStream();

                    if (this._response.ContentType.Contains("application/xml") || this._response.ContentType.Contains("text/") || this._response.ContentType.Contains("json"))
                    {
                        StreamReader sr = new StreamReader(s);
                        status.Message = sr.ReadToEnd();
                        sr.Close();
                    }
                    else
                    {
                        status.Message = "";
                        Byte[] receiveBytes = new Byte[4097];
                        MemoryStream memoryStream = new MemoryStream();
                        int readLength;
                        do
                        {
                            readLength = s.Read(receiveBytes, 0, 4096);
                            if (readLength > 0)
                            {
                                memoryStream.Write(receiveBytes, 0, readLength);
                            }
                        }
                        while (readLength > 0);

                        this._byteArray = memoryStream.ToArray();
                        memoryStream.Dispose();
                        this._byteArrayContentType = this._response.ContentType;
                    }

                    s.Close();
                    s.Dispose();
                    this._response.Close();
                    status.Success = true;
                }
                catch (Exception ex)
                {
                    this._raspuns = ex.Message;
                    this.cookies = new System.Net.CookieContainer();

                    status.Message = Functions.GetFullErrorMessage(ex, true);

                    status.Success = false;

                    return status;
                }
                return status;
            }
        }

        #region ANAF PERSOANE FIZICE
        public SPVHandler()
        {
        }
        /// <summary>
        /// Requests the message list as text in Message, adding a zile parameter only when nrZile
        /// is above zero. N0 uses the current culture's group separator, so 30 stays 30, but 1500
        /// becomes 1,500 under an en-US culture.
        /// </summary>
        public async Task<TaskResult> GetMesajeSPV(int nrZile, CancellationToken token)
        {
            TaskResult taskResult = global.IsCertificateOK();
            if (!taskResult.Success)
            {
                return taskResult;
            }

            SPVWebPage SpvResp = new SPVWebPage();
            SpvResp._url = $"https://webserviced.anaf.ro/SPVWS2/rest/listaMesaje";
            if (nrZile > 0)
                SpvResp._url += $"?zile={nrZile:N0}";
            SpvResp.cert = global.SmartCard.SelectedCertificate;
            SpvResp._method = "GET";
            SpvResp._saveCookies = true;

            return await SpvResp.Navigate();
        }

        /// <summary>
        /// Downloads one message by id and, only when the request succeeds, writes the bytes
        /// through SaveFile. A text reply leaves _byteArray null, because a GET builds no body, so
        /// SaveFile reports that the file could not be downloaded.
        /// </summary>
        public async Task<TaskResult> DescarcaMesajSPV(string id, string filePath)
        {
            TaskResult taskResult = global.IsCertificateOK();
            if (!taskResult.Success)
            {
                return taskResult;
            }

            SPVWebPage spv = new SPVWebPage();
            spv._url = $"https://webserviced.anaf.ro/SPVWS2/rest/descarcare?id={id}";
            spv.cert = global.SmartCard.SelectedCertificate;
            spv._method = "GET";
            spv._saveCookies = true;

            taskResult = await spv.Navigate();

            if (taskResult.Success == true)
                taskResult = SaveFile(spv._byteArray, filePath);

            return taskResult;
        }

        /// <summary>
        /// Checks the size, replaces any existing file, writes the bytes, then asks
        /// global.ParseFile whether the file is valid. On success Message holds filePath; otherwise
        /// Message explains the failure.
        /// </summary>
        public TaskResult SaveFile(byte[] byteArray, string filePath)
        {
            TaskResult res = new TaskResult();

            // A null or short payload returns before Success is set. For example, an 800-byte
            // array is reported as incomplete because the limit is 1000 bytes.
            if (byteArray == null)
            {
                res.Message = $"Fisierul nu a putut fi descarcat!";
                return res;
            }
            else
            {
                if (byteArray.Length < 1000)
                {
                    res.Message = $"Fisierul nu a fost descarcat complet!";
                    return res;
                }

            }

            FileStream fs = null;
            BinaryWriter bw = null;
            try
            {
                // Attributes are reset to Normal first because File.Delete fails on a read-only
                // file.
                if (System.IO.File.Exists(filePath))
                {
                    System.IO.File.SetAttributes(filePath, System.IO.FileAttributes.Normal);
                    System.IO.File.Delete(filePath);
                }
                fs = new FileStream(filePath, System.IO.FileMode.Create);
                bw = new BinaryWriter(fs);
                bw.Write(byteArray);
                bw.Close();
                fs.Close();
                bw.Dispose();
                fs.Dispose();
                // Cleared so the catch block does not dispose streams that are already closed.
                bw = null;
                fs = null;
                // The file is closed before parsing. An invalid result deletes it again and logs
                // the path, so no file that failed parsing is left at filePath.
                if (global.ParseFile(filePath, true).fileIsInvalid == true)
                {
                    System.IO.File.SetAttributes(filePath, System.IO.FileAttributes.Normal);
                    System.IO.File.Delete(filePath);
                    Functions.AddToLogAsync("DeclaratiiANAF.log", "Eroare descarcare" + filePath);
                    res.Success = false;
                    res.Message = "Momentan documentul nu a putut fi descarcat. Incercati mai tarziu!";

                    return res;
                }

                res.Success = true;
                res.Message = filePath;
                return res;
            }
            catch (Exception e)
            {
                fs?.Dispose();
                res.Success = false;
                res.Message = e.Message;
                return res;
            }
        }
        #endregion

        #region ANAF DIRECTORIA ELECTRONICA

        /// <summary>
        /// Lists e-Factura messages for one tax id over nrZile days. Unlike GetMesajeSPV, zile is
        /// always appended, even for zero, with the same culture-dependent N0 format.
        /// </summary>
        public async Task<TaskResult> GetMesajeEFactura(int nrZile, string cui, CancellationToken token)
        {
            TaskResult taskResult = global.IsCertificateOK();
            if (!taskResult.Success)
            {
                return taskResult;
            }
            SPVWebPage SpvResp = new SPVWebPage();
            //GET /FCTEL/rest/listaMesajeFactura?zile=ZZ&cif=CIFUL HTTP/1.1
            if (global.TESTMODE == true)
                SpvResp._url = $"https://webserviceapl.anaf.ro/test/FCTEL/rest/listaMesajeFactura";
            else
                SpvResp._url = $"https://webserviceapl.anaf.ro/prod/FCTEL/rest/listaMesajeFactura";
            SpvResp._url += $"?zile={nrZile:N0}";
            SpvResp._url += $"&cif={cui}";
            SpvResp.cert = global.SmartCard.SelectedCertificate;
            SpvResp._method = "GET";
            SpvResp._saveCookies = true;

            return await SpvResp.Navigate();
        }

        /// <summary>
        /// Uploads the XML file named in the declaration row as a UBL invoice. The file is read
        /// before Navigate, so a missing file throws out of this method rather than coming back as
        /// a failed TaskResult.
        /// </summary>
        public async Task<TaskResult> TransmiteEFactura(Declaratie declaratie)
        {
            TaskResult taskResult = global.IsCertificateOK();
            if (!taskResult.Success)
            {
                return taskResult;
            }
            SPVWebPage SpvResp = new SPVWebPage();
            //POST /FCTEL/rest/upload?standard=UBL&cif=9999999999 HTTP/1.1
            if (global.TESTMODE == true)
                SpvResp._url = $"https://webserviceapl.anaf.ro/test/FCTEL/rest/upload?standard=UBL&cif=";
            else
                SpvResp._url = $"https://webserviceapl.anaf.ro/prod/FCTEL/rest/upload?standard=UBL&cif=";

            // Strips every r and o after lowercasing, then trims: "RO 12345" becomes "ro 12345",
            // then " 12345", then "12345".
            SpvResp._url += declaratie.DrDeclaratie["cui"].ToString().ToLower().Replace("r", "").Replace("o", "").Trim();
            SpvResp.cert = global.SmartCard.SelectedCertificate;
            SpvResp._method = "POST";
            SpvResp._contentType = "text/xml";
            // Navigate encodes this text as UTF-8 because _byteArray starts null.
            SpvResp._postData = File.ReadAllText(declaratie.DrDeclaratie["declaratie_fisier"].ToString());
            SpvResp._saveCookies = true;

            return await SpvResp.Navigate();
        }

        /// <summary>
        /// Queries the processing state of an upload whose id is stored in the row's recipisa_id
        /// column; the reply comes back as text in Message.
        /// </summary>
        public async Task<TaskResult> GetStareDocument(Declaratie declaratie)
        {
            TaskResult taskResult = global.IsCertificateOK();
            if (!taskResult.Success)
            {
                return taskResult;
            }
            SPVWebPage SpvResp = new SPVWebPage();
            //GET /FCTEL/rest/stareMesaj?id_incarcare= HTTP/1.1
            if (global.TESTMODE == true)
                SpvResp._url = $"https://webserviceapl.anaf.ro/test/FCTEL/rest/stareMesaj?id_incarcare=";
            else
                SpvResp._url = $"https://webserviceapl.anaf.ro/prod/FCTEL/rest/stareMesaj?id_incarcare=";
            SpvResp._url += declaratie.DrDeclaratie["recipisa_id"].ToString();
            SpvResp.cert = global.SmartCard.SelectedCertificate;
            SpvResp._method = "GET";
            SpvResp._saveCookies = true;

            return await SpvResp.Navigate();
        }

        /// <summary>
        /// Downloads the answer archive for an upload, saves it, then reads its state. On success
        /// Message becomes the archive's error text when TipMesaj is MesajError, and "ok"
        /// otherwise. If the archive cannot be read, Message keeps the Navigate text, which is
        /// empty for a binary reply.
        /// </summary>
        internal async Task<TaskResult> DescarcaRaspunsEFactura(string id, string filePathRaspuns)
        {
            TaskResult taskResult = global.IsCertificateOK();
            if (!taskResult.Success)
            {
                return taskResult;
            }

            SPVWebPage spv = new SPVWebPage();
            //GET /FCTEL/rest/descarcare?id=IDD HTTP/1.1
            if (global.TESTMODE == true)
                spv._url = $"https://webserviceapl.anaf.ro/test/FCTEL/rest/descarcare?id=";
            else
                spv._url = $"https://webserviceapl.anaf.ro/prod/FCTEL/rest/descarcare?id=";
            spv._url += id;
            spv.cert = global.SmartCard.SelectedCertificate;
            spv._method = "GET";
            spv._saveCookies = true;

            taskResult = await spv.Navigate();

            if (taskResult.Success == true)
            {
                string mesajRes = taskResult.Message;
                taskResult = SaveFile(spv._byteArray, filePathRaspuns);

                if (taskResult.Success)
                {
                    TaskResultStareMesaj taskResultStareMesaj = TaskResultStareMesaj.GetTaskResultStareMesajFromZip(filePathRaspuns);
                    if (taskResultStareMesaj.Success)
                    {
                        if (taskResultStareMesaj.TipMesaj == ETipMesaj.MesajError)
                            mesajRes = taskResultStareMesaj.Message;
                        else
                            mesajRes = "ok";
                    }
                    taskResult.Message = mesajRes;
                }
            }

            return taskResult;
        }
        #endregion

    }
    public static class SPVHandlerHTTPClient
    {
        public static void ResetHTTPCLIENT()
        {

        }
    }
}
