/*
 * Reads values from an INI file through the Win32 GetPrivateProfileString call, using the path
 * given at construction or set later through FilePath.
 */
using System.Runtime.InteropServices;
using System.Text;

namespace Metadados
{
    public class INIFile
    {
        [DllImport("kernel32")]
        private static extern int GetPrivateProfileString(string section, string key, string def, StringBuilder retVal, int size, string filePath);

        private string filePath;

        public string FilePath {
            get { return this.filePath; }
            set { this.filePath = value; }
        }

        public INIFile(string filePath)
        {
            this.filePath = filePath;
        }

        public string Read(string section, string key, string retDefault)
        {
            StringBuilder temp = new StringBuilder(255);

            // Passing "" as the API default leaves temp empty both for a missing key and for an
            // empty value, so both cases return retDefault. Longer values are truncated to fit the
            // 255-character buffer.
            GetPrivateProfileString(section, key, "", temp, 255, filePath);

            if (temp.Length == 0)
                return retDefault;
            else
                return temp.ToString();
        }
    }
}
