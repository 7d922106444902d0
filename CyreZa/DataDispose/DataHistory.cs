/*
 * Records a visited page in the History table: it looks up the page's visit count, then either
 * inserts a new row with count 1 or increments the count and refreshes title and date.
 */
using System;
using CyreZa.Controls;

namespace DataDispose
{
    public static class DataHistory
    {
        public static void AddHistory(string title, string url, byte[] logo)
        {
            // A missing row gives null and a NULL Num gives "", and the next check treats both as
            // a first visit.
            string num = SyvoniaData.hData.GetOne(string.Format("SELECT   Num FROM   History WHERE   (Url = N'{0}')", Escape(url)));
            if (num == "" || num == null)
            {
                if (logo != null) { SyvoniaData.hData.Execute(string.Format("INSERT INTO History  (Title, Url, Logo, Type, Num , Date) VALUES   ('{0}','{1}',@Logo,'{2}','{3}','{4}')", Escape(title), Escape(url), "1", "1", DateTime.Now.ToString()), "@Logo", logo); }
                else { SyvoniaData.hData.Execute(string.Format("INSERT INTO History  (Title, Url, Type, Num , Date) VALUES   ('{0}','{1}','{2}','{3}','{4}')", Escape(title), Escape(url), "1", "1", DateTime.Now.ToString())); }
            }
            else { SyvoniaData.hData.Execute(string.Format("UPDATE  History SET Num ='{0}',Title='{1}' , Date='{3}' WHERE   (Url = N'{2}')", Convert.ToInt32(num) + 1, Escape(title), Escape(url), DateTime.Now.ToString())); }
         }

        /// <summary>
        /// Doubling quotes keeps values inside their literals, so it's becomes it''s; null passes
        /// through and is formatted as empty text.
        /// </summary>
        private static string Escape(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
