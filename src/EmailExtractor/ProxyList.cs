/*
 * The proxies of the settings: each with its address, port and whether it is used. The parsers take
 * the active ones and rotate through them.
 */
using System;
using System.Collections.Generic;
using System.Net;

namespace EmailExtractor
{
    [Serializable]
    public class Proxy
    {
        public string Address;
        public int Port;
        public bool Active;
    }

    [Serializable]
    public class ProxyList
    {
        public List<Proxy> Proxies = new List<Proxy>();

        public List<Proxy> GetActiveProxy()
        {
            return Proxies.FindAll(delegate(Proxy proxy) { return proxy.Active; });
        }

        /// <summary> The proxy at index of the list, or null when the list has none </summary>
        public WebProxy GetProxy(List<Proxy> list, int index)
        {
            if (list == null || list.Count == 0)
                return null;
            Proxy proxy = list[index % list.Count];
            return new WebProxy(proxy.Address, proxy.Port);
        }
    }
}
