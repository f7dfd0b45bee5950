/*
 * Holds per-engine search settings and the list of engines, which is loaded from and saved to
 * SearchEngines.xml beside the executable. Clone copies let an editor change settings without
 * touching the live list until Save.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

namespace EmailExtractor
{
    public class SearchEngine
    {
        public string Name;
        public string Country;
        public bool Active;
        public bool Good;
        public ArrayList Links = new ArrayList();
        public ArrayList ExcludeWords = new ArrayList();
        public int ResultsPerPage = 100;

        public bool IsTargetWebsiteUrl(string url)
        {
            bool noExcludeWordFound = true;
            for (int i=0; i<ExcludeWords.Count; i++)
            {
                if (url.IndexOf(ExcludeWords[i].ToString()) >= 0)
                    noExcludeWordFound = false;
            }

            if (Good)
                return !noExcludeWordFound;
            else
                return noExcludeWordFound;
        }

        /// <summary>
        /// String.Copy throws if Name or Country is null. The ArrayList clones are new lists that
        /// share the same elements.
        /// </summary>
        public SearchEngine Clone()
        {
            SearchEngine obj = new SearchEngine();
            obj.Active = this.Active;
            obj.Good = this.Good;
            obj.Name = String.Copy(this.Name);
            obj.Country = String.Copy(this.Country);
            obj.Links = (ArrayList)this.Links.Clone();
            obj.ExcludeWords = (ArrayList)this.ExcludeWords.Clone();
            obj.ResultsPerPage = this.ResultsPerPage;
            return obj;
        }
    }

    public class SearchEngines : List<SearchEngine>
    {
        static string fileName = Application.StartupPath + @"\SearchEngines.xml";

        public void Save()
        {
            Serializer.Serialize(fileName, this);
        }

        /// <summary>
        /// On any load failure the error is shown in a message box and an empty list is returned,
        /// so callers always get a list.
        /// </summary>
        public static SearchEngines Deserialize()
        {
            SearchEngines engines = new SearchEngines();

            try
            {
                engines = (SearchEngines)Serializer.Deserialize(fileName, engines.GetType());
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message);
            }

            return engines;
        }

        public SearchEngines Clone()
        {
            SearchEngines engines = new SearchEngines();

            foreach (SearchEngine e in this)
            {
                engines.Add(e.Clone());
            }

            return engines;
        }
    }
}
