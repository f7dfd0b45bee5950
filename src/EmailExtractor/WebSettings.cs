using System;

namespace EmailExtractor
{
    /// <summary>
    /// Настройки веб-запроса
    /// </summary>
    public class WebSettings
    {
        /// <summary>
        /// Стоит ставить куки, или нет
        /// </summary>
        public bool useCookies;
        /// <summary>
        /// Обратный адрес
        /// </summary>
        public string referer;
        /// <summary>
        /// Куки
        /// </summary>
        public System.Net.CookieContainer Cookies;
        /// <summary>
        /// Юзер агент
        /// </summary>
        public string HttpUserAgent;
        /// <summary>
        /// Веб-прокси
        /// </summary>
        public System.Net.WebProxy webproxy;

        /// <summary>
        /// WebSettings
        /// </summary>
        /// <param name="_referer">Обратный адрес</param>
        /// <param name="_useCookies">Стоит ставить куки, или нет</param>
        /// <param name="seName">Поисковая система</param>
        public WebSettings(string _referer = "", bool _useCookies = false, string seName = "")
        {

            this.useCookies = _useCookies;
            this.referer = _referer;
            // юзер агент устанавлевается случайно
            this.HttpUserAgent = m.UserAgents[Random.GetNumber(m.UserAgents.Length)];



            if (useCookies)
            {
                Cookies = new System.Net.CookieContainer();

                if (seName.Length > 0 && seName == "Bing")
                {
                    Cookies.Add(new Uri("http://www.bing.com/"), new System.Net.Cookie("SRCHHPGUSR", "NEWWND=0&NRSLT=50&SRCHLANG=&AS=1&ADLT=DEMOTE&NRSPH=2"));
                }
                if (seName.Length > 0 && seName == "Yandex")
                {
                    Cookies.Add(new Uri("http://www.yandex.ru/"), new System.Net.Cookie("yp", "1678636980.sp.nd%3A50%3Alang%3A%21%3Aisnp%3A0"));
                }
            }

            
        }
    }
}
