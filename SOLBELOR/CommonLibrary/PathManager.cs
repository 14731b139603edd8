using System;
using System.IO;

namespace SOLBELOR.CommonLibrary
{
    /// <summary>
    /// Builds the path of a file in one of a module's folders. A folder written relative is taken
    /// under the module's Root. With CreateDir the folder is created when missing; with Rename a
    /// file already there is not overwritten: the name gets a counter, "name_1.ext", "name_2.ext"...
    /// With an empty file name the folder itself is returned.
    /// </summary>
    public class PathManager
    {
        private string _fileName;
        private SolbelorConfigModule _vcm;

        public PathManager(string fileName, SolbelorConfigModule vcm)
        {
            _fileName = fileName;
            _vcm = vcm;
        }

        public bool CreateDir { get; set; }

        public bool Rename { get; set; }

        public string ForOut()
        {
            return BuildPath(_vcm.Out);
        }

        public string ForOutSignature()
        {
            return BuildPath(_vcm.OutSignature);
        }

        public string ForIn()
        {
            return BuildPath(_vcm.In);
        }

        public string ForInSignature()
        {
            return BuildPath(_vcm.InSignature);
        }

        public string ForBroadcast()
        {
            return BuildPath(_vcm.Broadcast);
        }

        public string ForOutError()
        {
            return BuildPath(_vcm.OutErrors);
        }

        /// <summary>
        /// The module has one error folder a side; signed files share it.
        /// </summary>
        public string ForOutSignatureError()
        {
            return BuildPath(_vcm.OutErrors);
        }

        public string ForInSignatureError()
        {
            return BuildPath(_vcm.InErrors);
        }

        public string ForLogOut()
        {
            return BuildPath(_vcm.LogOut);
        }

        /// <summary>
        /// The module has one log folder a side; signed files share it.
        /// </summary>
        public string ForLogOutSignature()
        {
            return BuildPath(_vcm.LogOut);
        }

        public string ForLogIn()
        {
            return BuildPath(_vcm.LogIn);
        }

        public string ForLogInSignature()
        {
            return BuildPath(_vcm.LogIn);
        }

        public string ForLogInPath()
        {
            return BuildPath(_vcm.LogIn);
        }

        private string BuildPath(string folder)
        {
            string directory = Path.Combine(_vcm.Root ?? String.Empty, folder);
            if (CreateDir && !Directory.Exists(directory))
                Directory.CreateDirectory(directory);

            string fileName = _fileName ?? String.Empty;
            string path = Path.Combine(directory, fileName);
            if (Rename && fileName.Length > 0)
            {
                string name = Path.GetFileNameWithoutExtension(fileName);
                string extension = Path.GetExtension(fileName);
                for (int i = 1; File.Exists(path); i++)
                    path = Path.Combine(directory, String.Format("{0}_{1}{2}", name, i, extension));
            }
            return path;
        }
    }
}
