/*
 * Polls a set of registered folders on a tick counter and gathers the files found there into a
 * pending set that a consumer drains. Add records folders keyed by their upper-cased path. Start
 * primes the counter, and each ProcessLoop call advances it in DoCheck until CheckForFiles scans.
 * The scan copies the folder list under its lock, lists matching files in each folder, and stores
 * each new file under its upper-cased path. GetNewFiles hands that set out and empties it, and
 * both dictionaries are shared between the scanning loop and outside callers.
 */
namespace SOLBELOR.CommonLibrary.MejorasSolbelor
{
    using System;
    using System.Collections.Generic;
	using System.Diagnostics;
	using System.Configuration;
	using System.IO;
    using SOLBELOR.CommonLibrary.RuleManager_General;
    using SOLBELOR.CommonLibrary.ThreadManager;

    public class CheckAllMonitoredFolders :  Process_Base
    {        
        #region Singleton

        /// <summary>
        /// The private constructor leaves this as the only instance, so the configuration read runs
        /// once, when the type is first used.
        /// </summary>
        private static CheckAllMonitoredFolders _singleton = new CheckAllMonitoredFolders();
        public static CheckAllMonitoredFolders Singleton
        {
            get { return _singleton; }
        }

        #endregion
        #region Atributos

        /// <summary>
        /// Because the key is upper-cased, a folder given again in other casing is ignored and the
        /// first registration's filter, action and module stay.
        /// </summary>
        private Dictionary<string, SeqCheckFolderData> _pathDict = new Dictionary<string, SeqCheckFolderData>();
		/// <summary>
		/// A key that is already present here is not added again by later scans until GetNewFiles
		/// drains it.
		/// </summary>
		private Dictionary<string, FileObject> _newFiles =  new Dictionary<string, FileObject>();
        /// <summary>
        /// Counts ProcessLoop calls since the last scan; a scan runs once it exceeds
        /// _intervalSeconds.
        /// </summary>
        int _seconds = 0;
        int _intervalSeconds;

        #endregion

        private CheckAllMonitoredFolders()
        {
            // A missing or empty setting gives 10, while a non-numeric one makes Int32.Parse throw
            // during singleton creation.
            string sintervalSeconds = ConfigurationManager.AppSettings["SequentialCheckIntervalSeconds"];
            if (!string.IsNullOrEmpty(sintervalSeconds))
            {
                _intervalSeconds = Int32.Parse(sintervalSeconds);
            }
            else _intervalSeconds = 10;
        }

		public void Add(string path, string filter, CheckActionEnum action, SolbelorConfigModule vcm)
		{
            // Without the flag, only files directly inside the folder are scanned.
            Add(path, filter, action, vcm, false);
		}

        public void Add(string path, string filter, CheckActionEnum action, SolbelorConfigModule vcm, bool includeSubDirectories)
        {
            if (!string.IsNullOrEmpty(path))
            {
                string upperPath = path.ToUpper();

                SeqCheckFolderData scfd;
                lock (_pathDict)
                {
                    if (!_pathDict.ContainsKey(upperPath))
                    {
                        scfd = new SeqCheckFolderData();
                        scfd.Action = action;
                        scfd.Filter = filter;
                        scfd.Path = path;
                        scfd.Vcm = vcm;
                        scfd.IncludeSubDirectories = includeSubDirectories;
                        _pathDict.Add(upperPath, scfd);
                    }
                }
            }
        }

		#region Process_Base

		protected override void ProcessLoop()
		{
			base.ProcessLoop();
			DoCheck();
		}



        public override void Start()
		{
            WaitMS = 1000;
            // Starting at the interval lets the first DoCheck push the counter past it, so the
            // first scan runs on the first loop rather than an interval later.
            _seconds = _intervalSeconds;
            InternalStart();
		}
#endregion


        #region Funcionalidad
        private List<string> SearchFiles(string s)
        {
            List<string> sl = new List<string>();
            return sl;
        }
        private DateTime _currentDate = DateTime.MinValue;
        private string _currentFolderTimeOldVersion = null;

        private void GetCurrentFolderTime()
        {
            if (Math.Abs((DateTime.Now - _currentDate).TotalDays) > 0)
            {
                _currentDate = DateTime.Now;
                // The folder name is a two-digit day, a two-digit month and a four-digit year,
                // with no separators.
                _currentFolderTimeOldVersion = _currentDate.ToString("ddMMyyyy");
            }
        }

        private IEnumerable<string> GetFileFromDirectory(SeqCheckFolderData scd)
        {
            // With subdirectories on, only the folder named after today's date under Path is
            // searched, at every depth, and a missing date folder yields no files rather than an
            // error.
            if (scd.IncludeSubDirectories)
            {
                GetCurrentFolderTime();
                string pathComplete = string.Format(@"{0}\{1}\", scd.Path, _currentFolderTimeOldVersion);
                if (Directory.Exists(pathComplete))
                {
                    string[] fs = Directory.GetFiles(pathComplete,
                       scd.Filter,
                       SearchOption.AllDirectories);
                    return fs;
                }
                else return new List<string>();
            }
            else
            {
                return Directory.GetFiles(scd.Path, scd.Filter, SearchOption.TopDirectoryOnly);
            }
        }

        private void CheckForFiles()
        {
            Console.WriteLine("Buscando archivos en forma secuencial");
                        
            List<SeqCheckFolderData> sCFD;
            lock (_pathDict)
            {
                // Scanning a copy lets Add run during the scan without changing the collection
                // being enumerated.
                sCFD = new List<SeqCheckFolderData>(_pathDict.Values);
            }

            IEnumerable<string> paths;
            string upperPath;

            foreach (SeqCheckFolderData scd in sCFD)
            {
                // Once the loop is told to stop, pending results are discarded and the remaining
                // folders are skipped.
                if (_continue)
                {
                    try
                    {
                        if (Directory.Exists(scd.Path))
                        {
                            paths = GetFileFromDirectory(scd);

                            FileObject fo;
                            foreach (string s in paths)
                            {
                                upperPath = s.ToUpper();
                                lock (_newFiles)
                                {
                                    // After GetNewFiles drains the set, a file still on disk is
                                    // picked up again by the next scan.
                                    if (!_newFiles.ContainsKey(upperPath))
                                    {
                                        fo = new FileObject();
                                        fo.Action = scd.Action;
                                        // Only the key is upper-cased; the path keeps its on-disk
                                        // casing, which file systems that tell case apart need.
                                        fo.FilePath = s;
                                        fo.AppName = scd.Vcm.Application;
                                        fo.ModuleName = scd.Vcm.ModuleName;
                                        fo.Vcm = scd.Vcm;

                                        _newFiles.Add(upperPath, fo);

                                        Trace.WriteLine(string.Format("BUSQUEDA SECUENCIAL - ARCHIVO: {0}.\n", fo.FilePath));
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        // An error in one folder is only logged, and the scan goes on to the next
                        // folder.
                        Console.WriteLine("Un error buscando por archivos en: {0}\n{1}", scd.Path, e);
                    }

                }
                else
                {
                    lock (_newFiles)
                    {
                        _newFiles.Clear();
                    }
                    break;
                }
            }

            Console.WriteLine("Se encontraron {0} archivos nuevos despues de escanear secuencialmente.", _newFiles.Count);
        }

		/// <summary>
		/// Realiza las operaciones necesarias para enviar archivos a procesar por sus respectivos ejecutables
		/// </summary>
		private void DoCheck()
		{
			_seconds++;
            // With an interval of 10, the counter must reach 11, so after a scan 11 more calls
            // pass before the next one.
            if (_seconds > _intervalSeconds)
			{
				CheckForFiles();
                _seconds = 0;
			}
        }
        #endregion
        #region Miembros de ISendFiles

        public List<FileObject> GetNewFiles()
        {
            List<FileObject> fos = null;
            lock (_newFiles)
            {
                // Copying and clearing under one lock returns each stored file once and keeps a
                // scan from adding entries between the two steps.
                fos = new List<FileObject>(_newFiles.Values);
                _newFiles.Clear();
                return fos;
            }
        }

        #endregion

        #region Miembros de IProcessBase


        public override void OnStop()
        {
            // Registrations are dropped too, so folders must be added again before a later Start
            // finds anything.
            _pathDict.Clear();
            _newFiles.Clear();
        }

        #endregion
    }    
}
