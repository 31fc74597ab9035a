/*
 * Holds one process-wide set of user details in static fields, so every caller reads and writes
 * the same values. Nothing here loads, checks or clears them, so each property returns whatever
 * was last assigned to it. It carries the same fields as objUser except QuickNote.
 */
using System;

namespace Cyrofen.Backend.Objects
{
    static class Current_User
    {
    
     private static System.Guid guidUser_Id_Number;
     private static string strUsername;
     /// <summary>
     /// Only this field gets an explicit starting value, false. Until something assigns them, the
     /// other fields keep their type defaults: Guid.Empty, null strings and DateTime.MinValue.
     /// </summary>
     private static bool boolUser_Authenticated = false;
     private static string strUser_Status;
     private static string strRole;
     private static string strFirst_Name;
     private static string strLast_Name;
     private static DateTime dteDate_Created;
     private static DateTime dteDate_Last_Login;

     public static System.Guid User_Id_Number
     {
         get { return guidUser_Id_Number; }
         set { guidUser_Id_Number = value; }
     }
 
     public static string Username
     {
         get { return strUsername; }
         set { strUsername = value; }
     }
 
     public static bool User_Authenticated
     {
         get { return boolUser_Authenticated; }
         set { boolUser_Authenticated = value; }
     }
 
     public static string User_Status
     {
         get { return strUser_Status; }
         set { strUser_Status = value; }
     }
 
     public static string Role
     {
         get { return strRole; }
         set { strRole = value; }
     }
 
     public static string First_Name
     {
         get { return strFirst_Name; }
         set { strFirst_Name = value; }
     }
 
     public static string Last_Name
     {
         get { return strLast_Name; }
         set { strLast_Name = value; }
     }
 
     public static DateTime Date_Created
     {
         get { return dteDate_Created; }
         set { dteDate_Created = value; }
     }
 
     public static DateTime Date_Last_Login
     {
         get { return dteDate_Last_Login; }
         set { dteDate_Last_Login = value; }
     }
    }
}
