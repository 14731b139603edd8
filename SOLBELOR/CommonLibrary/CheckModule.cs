using System;
using System.Collections.Generic;
using SOLBELOR.CommonLibrary.MejorasSolbelor;

namespace SOLBELOR.CommonLibrary
{
    /// <summary>
    /// Instancia de archivos a los que se les debe hacer revisión
    /// </summary>
    public class CheckModule
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public CheckModule(SolbelorConfigModule vcm, bool pSend, bool pDownload, bool pConnected, bool delayed)
        {
            // The delayed flag goes straight to the queue. The queue must exist before
            // LoadFolderWatch, since the watched folders feed it later.
            _queued = new QueuedList(delayed);
            _vcm = vcm;
            _send = pSend;
            _download = pDownload;
            _connected = pConnected;
            // Folders are registered during construction, so every instance starts with its watch
            // list and the shared CheckAllMonitoredFolders entries already filled.
            LoadFolderWatch();
        }

        private void LoadFolderWatch()
        {
            PathManager PathManager = new PathManager(String.Empty, _vcm);
            // In signature mode all three folders are watched, whatever the send, connected and
            // InExtension settings.
            if (_vcm.RequestType == RequestType.Signature)
            {
                AddFolderWatchContainer(PathManager.ForOutSignature(), _vcm.OutExtensions, CheckActionEnum.OUTSIGNATURE);
                AddFolderWatchContainer(PathManager.ForInSignature(), _vcm.InExtensions, CheckActionEnum.INSIGNATURE);
                AddFolderWatchContainer(PathManager.ForOut(), _vcm.OutExtensions, CheckActionEnum.OUT);
            }
            else
            {
                // In other modes the outgoing-signature folder is watched only when this module
                // sends, is connected and InExtension is off.
                if (!_vcm.InExtension && _send && _connected)
                {
                    AddFolderWatchContainer(PathManager.ForOutSignature(), _vcm.OutExtensions, CheckActionEnum.OUTSIGNATURE);
                }
                // InExtension picks exactly one of the incoming-signature folder or the plain
                // outgoing folder.
                if (_vcm.InExtension)
                {
                    AddFolderWatchContainer(PathManager.ForInSignature(), _vcm.InExtensions, CheckActionEnum.INSIGNATURE);
                }
                else
                {
                    AddFolderWatchContainer(PathManager.ForOut(), _vcm.OutExtensions, CheckActionEnum.OUT);
                }
            }
        }

        /// <summary>
        /// Instancia del módulo
        /// </summary>
        private SolbelorConfigModule _vcm = null;
        /// <summary>
        /// Indica si este módulo envía archivos, esto solo funciona con el flag BalanceAcrossWorkers
        /// </summary>
        private bool _send = false;
        /// <summary>
        /// Indica si este módulo descarga archivos, esto solo funciona con el flag BalanceAcrossWorkers
        /// </summary>
        private bool _download = false;
        /// <summary>
        /// Indica si este módulo tiene conexión con la SDI, esto solo funciona con el flag BalanceAcrossWorkers
        /// </summary>
        private bool _connected = false;

        /// <summary>
        /// Lista de carpetas a revisar
        /// </summary>
        private List<FolderWatchContainer> _fwcLst = new List<FolderWatchContainer>();

        /// <summary>
        /// Lista de archivos encolados para proceso
        /// </summary>
        private QueuedList _queued;

        /// <summary>
        /// Detiene la revisión de carpetas y la creación de archivos
        /// </summary>
        public void Stop()
        {
            // This is the same lock used by AddFolderWatchContainer and GetFilesList, so a stop
            // cannot interleave with a scan.
            lock (_fwcLst)
            {
                foreach (FolderWatchContainer fwc in _fwcLst)
                    fwc.Stop();

                _fwcLst.Clear();
                // ToString dereferences _vcm, so it must not be called after Stop. GetFilesList
                // finds no folders left and only drains the queue.
                _vcm = null;
            }
        }

        /// <summary>
        /// Agrega una nueva carpeta a la lista de monitoreo
        /// </summary>
        private void AddFolderWatchContainer(String path, String filter, CheckActionEnum action)
        {
            //Verifica si establecieron el acceso a todas las extensiones para la carpeta
            if (String.IsNullOrEmpty(filter))
            {
                // An empty or null filter means every file in the folder.
                filter = "*.*";
            }

            Console.WriteLine("Monitoreando archivos:{0} en carpeta: {1}", filter, path);
            FolderWatchContainer fwc = new FolderWatchContainer(path, filter, action, false, false);
            lock (_fwcLst)
            {
                _fwcLst.Add(fwc);
            }
            // The folder is also registered in the shared singleton, outside the lock. Stop does
            // not touch that registration.
            CheckAllMonitoredFolders.Singleton.Add(path, filter, action, _vcm);
        }


        /// <summary>
        /// Obtiene todos los archivos para el módulo que se encuentran en las carpetas monitoreadas
        /// </summary>
        public List<FileObject> GetFilesList()
        {
            // Each new file is tagged with its folder's action and this module's configuration
            // before it is queued.
            lock (_fwcLst)
            {
                foreach (FolderWatchContainer fwc in _fwcLst)
                {
                    String[] fileNames = fwc.GetNewFiles();
                    foreach (String fileName in fileNames)
                    {
                        FileObject fo = new FileObject();
                        fo.Action = fwc.Action;
                        fo.AppName = _vcm.Application;
                        fo.FilePath = fileName;
                        fo.ModuleName = _vcm.ModuleName;
                        fo.Vcm = _vcm;
                        _queued.Add(fo);
                    }
                }
            }
            // The result comes from the queue, not directly from the files found in this call.
            return _queued.GetFiles();
        }

        /// <summary>
        /// Obtiene la representación del módulo a revisar
        /// </summary>
        public override string ToString()
        {
            return String.Format("{0}", _vcm.ModuleName);
        }
    }
}
