using System;
using System.Diagnostics;
using System.IO;
using S1.Business;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace EldaNex.Tests
{
    /// <summary>
    /// A fresh database made from db/schema.sql (the file the start command uses) in a folder of
    /// its own, with the data layer pointed at it as frmMain points it from config.xml.
    /// </summary>
    public class TestDb : IDisposable
    {
        public static readonly string Root = FindRoot();
        public readonly string Folder;
        public readonly string File;

        public static TestDb Current;

        // As run.sh sets them: no X input method (Mono's set-up crashed now and then under Xvfb),
        // and the Thai font that stands in for micross.ttf, which the PDF writers load.
        static TestDb()
        {
            Environment.SetEnvironmentVariable("MONO_WINFORMS_XIM_STYLE", "disabled");
            string fonts = Environment.GetFolderPath(Environment.SpecialFolder.Fonts);
            Directory.CreateDirectory(fonts);
            if (!System.IO.File.Exists(Path.Combine(fonts, "micross.ttf")))
                System.IO.File.Copy("/usr/share/fonts/truetype/tlwg/Loma.ttf", Path.Combine(fonts, "micross.ttf"));
        }

        public TestDb()
        {
            Current = this;
            Folder = Path.Combine(Path.GetTempPath(), "eldanex-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Folder);
            File = Path.Combine(Folder, "EldaNex.db");
            Sql(System.IO.File.ReadAllText(Path.Combine(Root, "db", "schema.sql")));
            _blRootBase.Provider = "Microsoft.ACE.OLEDB.12.0";
            _blRootBase.Server = Folder + "/";
            _blRootBase.DataBase = "EldaNex.db";
            _blRootBase.Password = "";
            _blRootBase.Culture = null;
        }

        // Runs SQL through the sqlite3 tool and gives back its output, one row a line.
        public string Sql(string sql)
        {
            ProcessStartInfo psi = new ProcessStartInfo("sqlite3", "\"" + File + "\"");
            psi.UseShellExecute = false;
            psi.RedirectStandardInput = true;
            psi.RedirectStandardOutput = true;
            psi.RedirectStandardError = true;
            using (Process p = Process.Start(psi))
            {
                p.StandardInput.Write(sql);
                p.StandardInput.Close();
                string output = p.StandardOutput.ReadToEnd();
                string error = p.StandardError.ReadToEnd();
                p.WaitForExit();
                if (p.ExitCode != 0) throw new InvalidOperationException("sqlite3: " + error);
                return output.Trim();
            }
        }

        public void Dispose()
        {
            try { Directory.Delete(Folder, true); } catch { }
        }

        private static string FindRoot()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            while (dir != null && !System.IO.File.Exists(Path.Combine(dir, "db", "schema.sql")))
                dir = Path.GetDirectoryName(dir.TrimEnd('/', '\\'));
            return dir;
        }
    }
}
