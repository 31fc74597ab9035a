/*
 * Decides whether the subscription is current. It compares the subscription value in the settings
 * XML with two SHA-1 hashes. Each hash is built from a fixed prefix, the last day of a month and
 * gblSystem.ProductKey, for the current month and for the next month. The result is stored in
 * gblSystem.SubscriptionStatus and also returned, as "Current", "Warn" or "PastDue".
 */
using System;
using System.Data;
using System.Data.SqlServerCe;
using System.Web.Services;
using System.Web;
using System.Windows.Forms;
using System.Deployment.Application;
using System.IO;
using System.Data.SqlClient;
using System.Xml;
using System.Text;

using System.Security.Cryptography;
 
namespace Cyrofen.Backend.Subscription
{
    #region Subscriptions
    class Subscription
    {
        public string Validate_Subscription()
        {
            try
            {
                string path0 = System.IO.Directory.GetParent(Cyrofen.Backend.Objects.gblSystem.ApplicationPath).ToString();

                int Current_Month_Value;
                int Current_Year_Value;
                int Number_Days_In_Month;
                DateTime Current_Expire_Date;

                Current_Month_Value = DateTime.Now.Month;
                Current_Year_Value = DateTime.Now.Year;
                Number_Days_In_Month = DateTime.DaysInMonth(Current_Year_Value, Current_Month_Value);
                // The expiry is midnight at the start of the last day of the current month. In a
                // 30-day month, that is day 30 at 00:00.
                Current_Expire_Date = new DateTime(Current_Year_Value, Current_Month_Value, Number_Days_In_Month);

                // ts.Days counts the whole days left until that midnight. For example, at noon on
                // day 27 of a 30-day month, ts is 2 days 12 hours, so Days is 2.
                TimeSpan ts = Current_Expire_Date - DateTime.Now;

                // ToShortDateString follows the current culture. The same expiry date can
                // therefore give a different string, and a different hash, under other regional
                // settings.
                string Current_Key = "Cyrofen" + Current_Expire_Date.ToShortDateString() + Cyrofen.Backend.Objects.gblSystem.ProductKey;

                string hashed_Current_Key = CalculateSHA1(Current_Key, System.Text.Encoding.Default);

                //Confirm Next Month Also Works
                int Next_Month_Value = DateTime.Now.AddMonths(1).Month;
                // AddMonths(1) rolls December over to January of the next year, so the year is
                // taken from the same shifted date.
                int Next_Year_Value = DateTime.Now.AddMonths(1).Year;
                int Next_Number_Days_In_Month = DateTime.DaysInMonth(Next_Year_Value, Next_Month_Value);
                DateTime Next_Expire_Date = new DateTime(Next_Year_Value, Next_Month_Value, Next_Number_Days_In_Month);

                string Next_Key = "Cyrofen" + Next_Expire_Date.ToShortDateString() + Cyrofen.Backend.Objects.gblSystem.ProductKey;

                string hashed_Next_Key = CalculateSHA1(Next_Key, System.Text.Encoding.Default);

                System.Xml.XmlDocument doc = new System.Xml.XmlDocument();

                doc.Load(Cyrofen.Backend.Objects.gblSystem.ApplicationSettingsPath);

                // Reads the first subscription element anywhere in the document. If there is none,
                // node is null, InnerText throws, and the catch sets "PastDue".
                XmlNode node = doc.SelectSingleNode("//subscription");
                string REg_Value = node.InnerText;

                // The comparison is an exact, case-sensitive string match against uppercase hex,
                // so a lowercase stored hash would not match.
                if (REg_Value == hashed_Current_Key || REg_Value == hashed_Next_Key)
                {
                    //Lets Verify the Days
                    if (ts.Days < 4)
                    {
                        Cyrofen.Backend.Objects.gblSystem.SubscriptionStatus = "Warn";
                    }
                    else
                    {
                        Cyrofen.Backend.Objects.gblSystem.SubscriptionStatus = "Current";
                    }
                }
                else
                {
                    Cyrofen.Backend.Objects.gblSystem.SubscriptionStatus = "PastDue";
                }

            }
            catch (Exception)
            {
                // Without a readable key the subscription is not current.
                Cyrofen.Backend.Objects.gblSystem.SubscriptionStatus = "PastDue";
            }

            return Cyrofen.Backend.Objects.gblSystem.SubscriptionStatus;
        }

        /// <summary>
        /// BitConverter renders the 20-byte digest as uppercase pairs joined by dashes. Removing
        /// the dashes leaves 40 hex characters. The bytes hashed depend on enc, and
        /// Encoding.Default follows the system code page.
        /// </summary>
        public string CalculateSHA1(string text, Encoding enc)
        {

            byte[] buffer = enc.GetBytes(text);

            SHA1CryptoServiceProvider cryptoTransformSHA1 =

            new SHA1CryptoServiceProvider();

            string hash = BitConverter.ToString(cryptoTransformSHA1.ComputeHash(buffer)).Replace("-", "");

            return hash;
        }

        public void Download_Latest_Subscription()
        {
        }

    }
    #endregion Subscriptions
}
