/*
 * What a crawl has found so far: the items (addresses, phones...) and the urls already seen, so
 * that none is reported or visited twice.
 */
using System.Collections;

namespace EmailExtractor
{
    public class ScanResults
    {
        public ArrayList Items = new ArrayList();
        public ArrayList Urls = new ArrayList();

        public void Clear()
        {
            Items.Clear();
            Urls.Clear();
        }
    }
}
