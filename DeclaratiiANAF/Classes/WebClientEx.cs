/*
 * Extends WebClient so that every HTTP request it makes carries a fixed cookie string.
 */
using System;
using System.Net;


namespace DeclaratiiANAF.Classes
{
    public class WebClientEx : WebClient
    {
        string _url;
        string _cookie;

        public WebClientEx(string url, string cookie)
        {
            this._url = url;
            this._cookie = cookie;
        }

        protected override WebRequest GetWebRequest(Uri address)
        {
            WebRequest request = base.GetWebRequest(address);
            HttpWebRequest httpWebRequest = request as HttpWebRequest;
            if (httpWebRequest != null && _cookie != null)
            {
                CookieContainer cookieContainer = new CookieContainer();
                // SetCookies needs commas between cookies, so "a=1; b=2" becomes "a=1, b=2". The
                // cookies are scoped to _url, so they are sent only to requests matching its host
                // and path.
                cookieContainer.SetCookies(new Uri(this._url), this._cookie.Replace(';', ','));
                httpWebRequest.CookieContainer = cookieContainer;
            }
            return request;
        }
    }
}
