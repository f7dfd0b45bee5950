/*
 * Fetches a page's HTML with HttpWebRequest, configured from a WebSettings that supplies the
 * proxy, user agent, referer and cookies. DownloadHTML makes one or two calls to GetHtml. GetHtml
 * returns the body only for a 200 response under the length limit, and null in every other case,
 * including any exception. StatusCode keeps the last response's code for the caller. IsProxyOk
 * checks a proxy by sending one request through it.
 */
using System;
using System.Collections;
using System.Net;
using System.IO;
using EmailExtractor.Properties;

namespace EmailExtractor
{
    class Downloader
    {
        /// <summary> код состояния сервера </summary>
       public  HttpStatusCode StatusCode;
        
        public string DownloadHTML(Uri siteURL, WebSettings webSettings)
        {
            string html = null;
            
            // from proxy
            if (webSettings.webproxy != null)
            {
                // When a proxy is set and this returns null, the call below tries again through
                // the same proxy, since webSettings is not changed; without a proxy, only the call
                // below runs.
                html = GetHtml(siteURL, webSettings);
            }
            
            // if html fail try again
            if (html == null)
            {
               html =  GetHtml(siteURL, webSettings);
            }

            return html;
        }

        /// <summary>
        /// Возвращает html_код сайта
        /// </summary>
        /// <param name="siteURL"></param>
        /// <param name="webSettings"></param>
        /// <returns></returns>
        private string GetHtml(Uri siteURL, WebSettings webSettings)
        {
            HttpWebRequest webRequest = null;
            HttpWebResponse webResponse = null;
            // Reset so that a request failing before any response leaves Continue rather than an
            // earlier call's code.
            StatusCode = HttpStatusCode.Continue;
            try
            {
                webRequest = (HttpWebRequest)WebRequest.Create(siteURL);
                if (webSettings.webproxy != null)
                    webRequest.Proxy = webSettings.webproxy;

                webRequest.AllowAutoRedirect = m.AllowAutoRedirect;
                webRequest.UserAgent = webSettings.HttpUserAgent;
                webRequest.Headers.Add(System.Net.HttpRequestHeader.AcceptEncoding, "gzip,deflate");
                webRequest.AutomaticDecompression = System.Net.DecompressionMethods.GZip |
                    System.Net.DecompressionMethods.Deflate;
                webRequest.Accept = "text/html,application/xhtml+xml,application/xml;q=0.9,*/*;q=0.8";
                webRequest.Headers.Add(System.Net.HttpRequestHeader.AcceptLanguage, "en-us;q=0.5,en;q=0.3");

                webRequest.Headers.Add(System.Net.HttpRequestHeader.AcceptCharset, "windows-1252,utf-8;q=0.7,*;q=0.7");
                webRequest.Referer = webSettings.referer;
                if (webSettings.useCookies)
                {
                    webRequest.CookieContainer = webSettings.Cookies;
                    webResponse = (HttpWebResponse)webRequest.GetResponse();
                    // Runs after the response has filled the container; an exception here lands in
                    // the catch and the page counts as failed.
                    _BugFix_CookieDomain(webSettings.Cookies);
                }
                else
                    webResponse = (HttpWebResponse)webRequest.GetResponse();

                StatusCode = webResponse.StatusCode;
                

                // ContentLength is -1 when the server sends no length, so such responses pass this
                // check for any non-negative limit.
                if (webResponse.ContentLength >= m.Settings.MaxContentLength)
                    return null;
                

                // GetResponse throws for 4xx and 5xx codes, so non-OK codes reaching this branch
                // are chiefly redirects that were not followed.
                if (webResponse.StatusCode == HttpStatusCode.OK)
                {
                    Stream newStream = webResponse.GetResponseStream();
                    using (newStream)
                    {
                        // StreamReader decodes as UTF-8 unless a byte order mark says otherwise;
                        // the response charset is not consulted.
                        return new StreamReader(newStream).ReadToEnd();
                    }
                }
                else return null;
            }
            catch (Exception Exx)
            {
                
            }
            finally
            {
                if(webResponse != null)
                    webResponse.Close();
            }

            return null;
        }

        /// <summary>
        /// Дублирует в коллекции cookieContainer домены без ведущей точки
        /// </summary>
        /// <param name="cookieContainer"></param>
        private void _BugFix_CookieDomain(CookieContainer cookieContainer)
        {
            // Reads the non-public field m_domainTable of CookieContainer through reflection, so
            // this step depends on the framework's internal layout.
            System.Collections.Hashtable table =
                (System.Collections.Hashtable)cookieContainer.GetType().InvokeMember("m_domainTable",
                System.Reflection.BindingFlags.NonPublic |
                System.Reflection.BindingFlags.GetField |
                System.Reflection.BindingFlags.Instance,
                null,
                cookieContainer,
                new object[] { });
            // Keys are copied first because adding to a Hashtable while enumerating it throws.
            ArrayList keys = new ArrayList(table.Keys);
            foreach (string key in keys)
            {
                if (key[0] == '.')
                {
                    string newKey = key.Remove(0, 1);
                    // E.g. ".example.com" is also stored as "example.com", and both keys then
                    // refer to the same entry object.
                    table[newKey] = table[key];
                }
            }
        }

        /// <summary>
        /// Проверяет, работает ли прокси веб
        /// </summary>
        /// <param name="proxy"></param>
        /// <returns></returns>
        public static bool IsProxyOk(WebProxy proxy)
        {
            bool isSuccess = false;
            try
            {
                HttpWebRequest myHttpWebRequest = (HttpWebRequest)WebRequest.Create(m.urlVerified);
                myHttpWebRequest.Proxy = proxy;

                HttpWebResponse myHttpWebResponse = (HttpWebResponse)myHttpWebRequest.GetResponse();
                // Error statuses make GetResponse throw and end in false; a returned response with
                // a non-null stream counts as success.
                if (myHttpWebResponse.StatusCode != HttpStatusCode.ProxyAuthenticationRequired)
                {
                    using (Stream stream = myHttpWebResponse.GetResponseStream())
                    {
                        if (stream != null)
                        {
                            isSuccess = true;
                        }
                        else
                        {
                            isSuccess = false;
                        }
                    }
                    myHttpWebResponse.Close();
                    myHttpWebRequest.Abort();
                }


            }
            catch (Exception Exx)
            {
                isSuccess = false;
            }

            return isSuccess;
        }        
    }
}
