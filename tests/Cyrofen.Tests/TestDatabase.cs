using System;
using System.IO;
using Cyrofen.Backend.Objects;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Cyrofen.Tests
{
    /// <summary>
    /// Gives each test its own copy of the shipped database (built from the schema script) and
    /// settings in a temporary folder, and points gblSystem at them. Tests begin behind the
    /// subscription check: a test that writes sets SubscriptionStatus itself.
    /// </summary>
    public class TestDatabase : IDisposable
    {
        public string Folder;

        public TestDatabase()
        {
            // Keeps a form's synchronization context off the test thread, so xunit's own context
            // finishes the test instead of waiting on the form's.
            System.Windows.Forms.WindowsFormsSynchronizationContext.AutoInstall = false;
            // Each main window a test opens keeps its network check looping on a pool thread, as the
            // program's one window does; enough threads are kept ready that a test's own pool work
            // (a TLS handshake) is not starved by them.
            System.Threading.ThreadPool.SetMinThreads(200, 200);
            string shipped = Path.GetDirectoryName(typeof(gblSystem).Assembly.Location);
            Folder = Path.Combine(Path.GetTempPath(), "cyrofen-test-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Folder);
            File.Copy(Path.Combine(shipped, "Cyrofen.sdf"), Path.Combine(Folder, "Cyrofen.sdf"));
            File.Copy(Path.Combine(shipped, "Settings.whs"), Path.Combine(Folder, "Settings.whs"));

            gblSystem.ApplicationPath = Path.Combine(shipped, "Cyrofen.exe");
            gblSystem.ApplicationDatabasePath = Path.Combine(Folder, "Cyrofen.sdf");
            gblSystem.ApplicationSettingsPath = Path.Combine(Folder, "Settings.whs");
            gblSystem.SubscriptionStatus = "Current";
        }

        public void Dispose()
        {
            try { Directory.Delete(Folder, true); } catch (IOException) { }
        }
    }
}
