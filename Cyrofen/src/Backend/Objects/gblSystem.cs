/*
 * Holds process-wide static settings and session state, and builds the connection strings for the
 * remote, reporting, subscription and local databases from them. Credentials come partly from the
 * config file's AppSettings and partly from fields here. The remote catalog name comes from the
 * product key, so SetProductKey must run before getRemoteDatabaseConnectionString returns a usable
 * string. The local string needs ApplicationDatabasePath to be set first.
 */
using System;
using System.Configuration;
using System.IO;
using System.Windows.Forms;
using Cyrofen;
using Microsoft.Win32;
using Cyrofen.Backend.Database;
using System.Deployment.Application;

namespace Cyrofen.Backend.Objects
{
    class gblSystem
    {
        public static string CurrentVersion = "1.0.0.82";
        public static bool InternetConnectionStatus = true;


        // Database Connectivity Information
        public static string ProductKey = "";
        /// <summary>
        /// These two fields copy ProductKey's value only once, when the type is initialized. Later
        /// assignments to ProductKey do not reach them; they change only through SetProductKey.
        /// </summary>
        public static string DatabaseName = ProductKey;
        public static string DatabaseUsername = ProductKey;
        /// <summary>
        /// AppSettings returns null for a key that is absent from the config file, so these fields
        /// are null when the entry is missing.
        /// </summary>
        public static string DatabasePassword = ConfigurationManager.AppSettings["DatabasePassword"];
        public static string LocalDatabasePassword = ConfigurationManager.AppSettings["LocalDatabasePassword"];

        public static string RemoteDatabaseLocation = "ws1.dataservice.example";



        public static int SyncProgress = 0;
        public static bool CurrentSyncing = false;
        public static int SyncFrequency = 500000;

        /*****************Local App Directory and  Storing App Settings ***********************************/
        public static string ApplicationPath = "";
        public static string ApplicationSettingsPath = "";
        public static string ApplicationDatabasePath = "";



        // Current User Session
        public static objUser oCurrentUser;

       public static DateTime LastDatabaseChange;

       public static string SubscriptionStatus = "Current";
       public static string SubscriptionUsername = "SubscriptionCheck";
       public static string SubscriptionPassword = "<subscription-password>";

       public static int PointsBalance = 0;
       public static int ServiceEmailCost = 0;
       public static int ServiceFaxCost = 0;
       public static int ServiceMailCost = 0;

       // Primary Screen
       public static Form frmPrimaryScreen;

       public static Boolean InitialSetup = true;

       /// <summary>
       /// Stores the full key, then builds the catalog name and username by joining the first four
       /// dash-separated segments without the dashes. For example, "AB-CD-EF-GH-IJ" gives
       /// "ABCDEFGH", and anything after the fourth segment is dropped. A key with fewer than four
       /// segments throws IndexOutOfRangeException, but only after ProductKey has already been
       /// updated.
       /// </summary>
       public static void SetProductKey(string ProductK)
       {
           ProductKey = ProductK;
           string[] splitProdKey = ProductK.Split(new Char[] { '-' });
           string DbNUsername = splitProdKey[0] + splitProdKey[1] + splitProdKey[2] + splitProdKey[3];

           DatabaseName = DbNUsername;
           DatabaseUsername = DbNUsername;

       }


       public static String getReportingDatabaseConnectionString()
       {
           string Server = "";
           Server = "Server=reporting.dataservice.example;Database=<reporting-database>;User=" + ConfigurationManager.AppSettings["ReportingDatabaseUser"] + ";Password=" + ConfigurationManager.AppSettings["ReportingDatabasePassword"] + ";";

           return Server;
       }

       public static String getRemoteDatabaseConnectionString()
       {
           string Server = "";
           // The catalog is DatabaseName, so this string reflects whatever key SetProductKey last
           // set.
           Server = "Data Source=ws1.dataservice.example; Initial Catalog=" + DatabaseName + "; Persist Security Info=True;User ID=" + ConfigurationManager.AppSettings["RemoteDatabaseUser"] + ";Password=" + ConfigurationManager.AppSettings["RemoteDatabasePassword"] + ";";
           return Server;
       }

       public static String getSubCheckRemoteDatabaseConnectionString()
       {
           string Server = "";
           Server = "Data Source=ws1.dataservice.example; Initial Catalog=Cyrofen_Subscriptions; Persist Security Info=True;User ID=" + SubscriptionUsername + ";Password=" + SubscriptionPassword + ";";
           return Server;
       }

       public static String getLocalDatabaseConnectionString()
       {
           string Server = "";
           string DirectoryPath = Convert.ToString(Directory.GetParent(ApplicationPath));
           // The local string is built only from ApplicationDatabasePath, wrapped in single
           // quotes, and LocalDatabasePassword.
           Server = "Data Source='" + ApplicationDatabasePath + "';Password=" + LocalDatabasePassword;

           return Server;
       }

    }
}
