using System;
using System.IO;
using Cyrofen.Backend.Objects;

namespace Cyrofen.Backend.General
{
    /// <summary>
    /// Sets up the per-user data folder on first start and records where the database and settings
    /// live.
    /// </summary>
    class ConfigureCyrofen
    {
        /// <summary>
        /// Returns true once both paths are stored in gblSystem. Returns false after the error has
        /// been shown.
        /// </summary>
        public bool Start()
        {
            string workingDirectory = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
            
            string ApplicationLocalFolder = Path.Combine(workingDirectory, "CyrofenLLC");

            try
            {
                //Check to see if there is a local application folder in ApplicationData directory
                if(!Directory.Exists(ApplicationLocalFolder))
                {
                    // File.Copy does not create folders, so the folder must exist before either
                    // copy.
                    Directory.CreateDirectory(ApplicationLocalFolder);
                }

                //Check to see if a database for Cyrofen already exists in the application folder if not,
                //then it will be placed there. This is the local database containing business information.
                string ReadyDatabase2Copy = Path.Combine(System.Windows.Forms.Application.StartupPath, "Cyrofen.sdf");
                string PostInstalledDatabase = Path.Combine(ApplicationLocalFolder, "Cyrofen.sdf");
                
                // Copies the seed database from the install folder only when none is there yet. An
                // existing user database is never overwritten.
                if(!File.Exists(PostInstalledDatabase))
                {
                    File.Copy(ReadyDatabase2Copy, PostInstalledDatabase);
                }

                //Check to see if settings file already exists in the application folder if not,
                //then it will be placed there.
                string ReadySettings2Copy = Path.Combine(System.Windows.Forms.Application.StartupPath, "Settings.whs");
                string PostInstalledSetting = Path.Combine(ApplicationLocalFolder, "Settings.whs");

                if(!File.Exists(PostInstalledSetting))
                {
                    // Same rule as the database: copy the settings file only when it is absent,
                    // keeping the user's saved settings.
                    File.Copy(ReadySettings2Copy, PostInstalledSetting);
                }

                //Set Settings Path in gblSystem Global Object
                gblSystem.ApplicationSettingsPath = PostInstalledSetting;
                // Both paths are set only after both files are in place. If a copy fails, the
                // paths keep their previous values.
                gblSystem.ApplicationDatabasePath = PostInstalledDatabase;

                return true;
            }
            catch (Exception ex)
            {
                objError ErrObj = new objError();
                ErrObj.Function = "Start() - ConfigureCyrofen.cs";
                ErrObj.ExceptionMessage = ex.Message;
                ErrObj.ExceptionSource = ex.Source;
                ErrObj.ExceptionStackTrace = ex.StackTrace;
                ErrObj.GetScreenShot();

                Helpers.Help.MessageSystem.ErrorManager ErrHandler = new Helpers.Help.MessageSystem.ErrorManager();
                ErrHandler.DisplayError(ErrObj, "Unable to download necessary data files. Please check your internet connection and try again.", true, true);
                return false;
            }
        }
    }
}
