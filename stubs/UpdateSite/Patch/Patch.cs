// Stand-in for the self-extracting package that carries a patch: the online updater downloads one
// file and runs it. This program holds UpdateBRIMETEC.exe with its UpdateDB\ and UpdateFile\
// folders as embedded resources, writes them beside itself, runs UpdateBRIMETEC.exe and waits.
using System.Diagnostics;
using System.IO;
using System.Reflection;

namespace UpdateSite
{
    static class Patch
    {
        static int Main()
        {
            Assembly self = Assembly.GetExecutingAssembly();
            string dir = Path.GetDirectoryName(self.Location);
            foreach (string name in self.GetManifestResourceNames())
            {
                string file = Path.Combine(dir, name);
                Directory.CreateDirectory(Path.GetDirectoryName(file));
                using (Stream from = self.GetManifestResourceStream(name))
                using (FileStream to = File.Create(file))
                    from.CopyTo(to);
            }
            Process p = Process.Start(Path.Combine(dir, "UpdateBRIMETEC.exe"));
            p.WaitForExit();
            return p.ExitCode;
        }
    }
}
