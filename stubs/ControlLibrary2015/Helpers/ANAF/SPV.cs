// Stand-in for ControlLibrary2015.ANAF.SPV from the maker's library ControlLibrary2015 (which we do
// not have), written from the program's calls: ANAF's e-Factura web service reached through OAuth2
// (https://api.anaf.ro/{test|prod}/FCTEL/rest/...), with the sign-in tokens kept in a small token
// store file. The sign-in itself (getting a token from ANAF) is not part of the stand-in: tokens
// are put in the store by hand or by a test.
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using Newtonsoft.Json;

namespace ControlLibrary2015.ANAF
{
    public static partial class SPV
    {
        private static readonly HttpClient Client = CreateClient();

        /// <summary>
        /// The token store: a JSON list of {"cui": "...", "token": "..."} pairs, in the user's
        /// application data folder (%APPDATA%\ControlLibrary2015\ANAF\tokens.json, or
        /// ~/.config/ControlLibrary2015/ANAF/tokens.json under Mono).
        /// </summary>
        public static string TokenStorePath =>
            Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "ControlLibrary2015", "ANAF", "tokens.json");

        /// <summary>
        /// The stored tokens as a table with the columns cui and token, one row per company; empty
        /// when there is no token store.
        /// </summary>
        public static DataTable GetTokensDataTable()
        {
            var table = new DataTable("tokens");
            table.Columns.Add("cui", typeof(string));
            table.Columns.Add("token", typeof(string));
            foreach (StoredToken stored in ReadTokenStore())
                table.Rows.Add(stored.Cui, stored.Token);
            return table;
        }

        /// <summary>
        /// Gets the list of e-Factura messages of the last <paramref name="zile"/> days for the
        /// company (listaMesajeFactura). On success Message is ANAF's JSON answer (see
        /// <see cref="MesajeEFactura"/>); when ANAF answers with an error, Success is false and
        /// Message is ANAF's error text. A missing or refused token fails the same way, or throws
        /// UnauthorizedAccessException when <paramref name="RaiseTokenException"/> is set.
        /// </summary>
        public static async Task<TaskResult> GetListaMesajeAsync(int zile, string cui, string token, bool test, bool RaiseTokenException = false)
        {
            string url = $"{ServiceAddress(test)}/listaMesajeFactura?zile={zile}&cif={Uri.EscapeDataString(NormalizeCui(cui))}";
            return await GetAsync(url, token, cui, RaiseTokenException, null);
        }

        /// <summary>
        /// Downloads the answer zip of an e-Factura message (descarcare?id=) into
        /// <paramref name="filePath"/>, creating its folder. With no <paramref name="token"/> the
        /// company's token is taken from the token store. On success Message is the file path;
        /// otherwise as for <see cref="GetListaMesajeAsync"/>.
        /// </summary>
        public static async Task<TaskResult> DownloadMesajAsync(string token, string id, string cui, string filePath, bool RaiseTokenException = false, bool test = false)
        {
            if (string.IsNullOrEmpty(token))
                token = FindToken(cui);
            string url = $"{ServiceAddress(test)}/descarcare?id={Uri.EscapeDataString(id ?? string.Empty)}";
            return await GetAsync(url, token, cui, RaiseTokenException, filePath);
        }

        private static string ServiceAddress(bool test)
        {
            return $"https://api.anaf.ro/{(test ? "test" : "prod")}/FCTEL/rest";
        }

        /// <summary>
        /// Sends the GET with the bearer token. A refused token (401/403) is a token problem. A text
        /// answer (JSON, XML, text) becomes the message, unless it carries an "eroare", which makes
        /// the call fail with that text. Any other answer is a file, saved to
        /// <paramref name="filePath"/>.
        /// </summary>
        private static async Task<TaskResult> GetAsync(string url, string token, string cui, bool raiseTokenException, string filePath)
        {
            if (string.IsNullOrEmpty(token))
                return TokenProblem($"Nu exista token de acces pentru CUI {cui}.", raiseTokenException);

            HttpStatusCode refusedStatus;
            try
            {
                using (var request = new HttpRequestMessage(HttpMethod.Get, url))
                {
                    request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", token);
                    using (HttpResponseMessage response = await Client.SendAsync(request).ConfigureAwait(false))
                    {
                        if (response.StatusCode != HttpStatusCode.Unauthorized && response.StatusCode != HttpStatusCode.Forbidden)
                            return await ReadAnswerAsync(response, filePath).ConfigureAwait(false);
                        refusedStatus = response.StatusCode;
                    }
                }
            }
            catch (Exception ex)
            {
                return new TaskResult { Success = false, Message = Functions.GetFullErrorMessage(ex) };
            }
            // Raised here, outside the try, so that the exception reaches the caller.
            return TokenProblem($"Tokenul de acces pentru CUI {cui} nu este valid sau a expirat ({(int)refusedStatus}).", raiseTokenException);
        }

        private static async Task<TaskResult> ReadAnswerAsync(HttpResponseMessage response, string filePath)
        {
            var result = new TaskResult();
            if (!response.IsSuccessStatusCode)
            {
                string errorBody = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                result.Message = $"{(int)response.StatusCode} {response.ReasonPhrase}: {errorBody}";
                return result;
            }

            string mediaType = response.Content.Headers.ContentType?.MediaType ?? string.Empty;
            bool isText = mediaType.Contains("json") || mediaType.Contains("xml") || mediaType.StartsWith("text/");
            if (filePath == null || isText)
            {
                string body = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                string error = ReadError(body);
                if (error != null)
                    result.Message = error;
                else if (filePath != null)
                    result.Message = $"ANAF nu a trimis un fisier: {body}";
                else
                {
                    result.Success = true;
                    result.Message = body;
                }
                return result;
            }

            byte[] fileBytes = await response.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(filePath)));
            File.WriteAllBytes(filePath, fileBytes);
            result.Success = true;
            result.Message = filePath;
            return result;
        }

        private static TaskResult TokenProblem(string message, bool raiseTokenException)
        {
            if (raiseTokenException)
                throw new UnauthorizedAccessException(message);
            return new TaskResult { Success = false, Message = message };
        }

        /// <summary>The "eroare" text of a JSON error answer, or null when the answer is no error.</summary>
        private static string ReadError(string body)
        {
            if (body == null || !body.Contains("\"eroare\""))
                return null;
            try
            {
                return JsonConvert.DeserializeObject<EroareSPV>(body)?.Eroare;
            }
            catch (JsonException)
            {
                return null;
            }
        }

        /// <summary>The CUI as ANAF wants it in "cif": digits only, without the "RO" prefix.</summary>
        private static string NormalizeCui(string cui)
        {
            string normalized = (cui ?? string.Empty).Trim().ToUpperInvariant();
            if (normalized.StartsWith("RO"))
                normalized = normalized.Substring(2).Trim();
            return normalized;
        }

        private static string FindToken(string cui)
        {
            string wanted = NormalizeCui(cui);
            return ReadTokenStore().FirstOrDefault(stored => NormalizeCui(stored.Cui) == wanted)?.Token;
        }

        private static List<StoredToken> ReadTokenStore()
        {
            if (!File.Exists(TokenStorePath))
                return new List<StoredToken>();
            return JsonConvert.DeserializeObject<List<StoredToken>>(File.ReadAllText(TokenStorePath)) ?? new List<StoredToken>();
        }

        private static HttpClient CreateClient()
        {
            ServicePointManager.SecurityProtocol |= SecurityProtocolType.Tls12;
            return new HttpClient { Timeout = TimeSpan.FromSeconds(60) };
        }

        private class StoredToken
        {
            [JsonProperty("cui")]
            public string Cui { get; set; }

            [JsonProperty("token")]
            public string Token { get; set; }
        }
    }
}
