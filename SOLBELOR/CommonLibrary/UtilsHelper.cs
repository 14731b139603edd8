namespace SOLBELOR.CommonLibrary
{
    using System;
    using System.Configuration;
    using System.Diagnostics;
    using System.Linq;
    using System.Management;
    using System.Text;
    using System.Web.UI.WebControls;
    using System.IO;
    using System.Net;
    using System.Web;
    using System.Xml.Serialization;

    /// <summary>
    /// Clases de apoyo...
    /// </summary>
    public class UtilsHelper : SingletonGeneric<UtilsHelper>//publicarlo globalmente
    {
        //! @brief : Variable para almacenar el formato de dos dígitos
        private const string _valueFormatTwoChar = "{0:00}";

        //! @name : getValueFromWebConfig
        //! @brief : Obtiene un valor del web config de la aplicación
        //! @param : Llave del valor que se consultará
        //! @return : Valor del web.config
        public string GetValueFromWebConfig(string _key)
        {
            // A missing key gives an empty string instead of null.
            return (ConfigurationManager.AppSettings[_key] != null) ? ConfigurationManager.AppSettings[_key] : string.Empty;
        }

        //! @name : FormatDate
        //! @brief : Formatear la fecha
        //! @param : Fecha que se desea formatear
        //! @return : Fecha formateada
        public DateTime FormatDate(string date)
        {
            // A null or empty date gives 1900-01-01 as the placeholder value.
            if (string.IsNullOrEmpty(date)) return SOLBELOR_DefaultValues.DATE_NULL;

            // Expects day/month/year and swaps the first two parts into month/day/year before
            // Convert.ToDateTime, so the result depends on the current culture; fewer than three
            // parts throws.
            string[] lista = date.Split('/');
            return Convert.ToDateTime(string.Format("{0}/{1}/{2}", lista[1], lista[0], lista[2]));
        }

        //! @name : FormatStringToDateTime
        //! @brief : Formatear la fecha
        //! @param : Fecha que se desea formatear
        //! @return : Fecha formateada
        public DateTime FormatStringToDateTime(string _date)
        {
            try
            {
                // Only string.Empty gets the 1900-01-01 placeholder; null throws at Split and is
                // rethrown.
                if (_date == string.Empty) return SOLBELOR_DefaultValues.DATE_NULL;

                string[] arrFecha = _date.Split('/');
                //! @brief - Obtiene los valores de la cadena
                int anio = Convert.ToInt32(arrFecha[2].Length > 4 ? arrFecha[2].Substring(0, 4) : arrFecha[2]);
                return new DateTime(anio, int.Parse(arrFecha[0]), int.Parse(arrFecha[1]));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        //! @name : NombreArchivo
        //! @brief : Devuelve un string con el nombre del archivo generado
        //! @return : Nombre del archivo
        public string NombreArchivo()
        {
            // Timestamp name, for example 20120511_093005; two calls in the same second produce
            // the same name.
            return string.Format("{0:yyyyMMdd_HHmmss}", DateTime.Now);
        }

        /// <summary>
        /// @name : backUpFileOnServer
        /// @brief : guarda el archivo en la unidad de red
        /// @return : nombre del archivo
        /// </summary>
        public string BackUpFileOnServer(FileUpload pFileToUpload, string pFolderToSave, string pFileName)
        {
            string dirPath = string.Empty;
            try
            {
                Directory.CreateDirectory(pFolderToSave);
                // The folder is created before saving, and an existing file at the same path is
                // overwritten.
                dirPath = pFolderToSave + "\\" + pFileName;
                pFileToUpload.SaveAs(dirPath);
                return dirPath;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        public string BackUpFileOnServerAdmin(FileUpload pFileToUpload, string pFolderToSave, string pFileName)
        {
            string dirPath = string.Empty;
            string dirPathShareFolder = string.Empty;
            try
            {
                // Uses the share folder when it exists and otherwise the temp folder. GetTempPath
                // ends in a separator, so no backslash is added there.
                if (Directory.Exists(TaskProperties.ShareFolder))
                    dirPathShareFolder = TaskProperties.ShareFolder + "\\" + pFolderToSave;
                else
                    dirPathShareFolder = Path.GetTempPath()+pFolderToSave;
                Directory.CreateDirectory(dirPathShareFolder);
                dirPath = dirPathShareFolder + "\\" + pFileName;
                pFileToUpload.SaveAs(dirPath);
                return dirPath;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public void LoadFile(string pFilePath)
        {
            // A path with no extension is checked as a directory and any other path as a file; a
            // missing target returns quietly.
            if (pFilePath == null || pFilePath == string.Empty ||
                ((Path.GetExtension(pFilePath) == "") ? !Directory.Exists(pFilePath) : !File.Exists(pFilePath)))
                return;

            Process process = new Process();
            ProcessStartInfo info = new ProcessStartInfo(pFilePath);
            // The shell opens the file with its associated program, and ErrorDialog shows a dialog
            // if that fails.
            info.UseShellExecute = true;
            info.ErrorDialog = true;
            process.StartInfo = info;
            process.Start();
        }

        /// <summary>
        /// @name : ShowFileInExplorer
        /// @brief : Abrir la carpeta del archivo sobre el cual se realizon las operaciones de firmado
        /// @params : pFilePath - Es la ruta del archivo que se abrira en el explorer
        /// @return : indica si se abrio el explorer con la ruta indicada
        /// </summary>
        public bool ShowFileInExplorer(string pFilePath)
        {
            if (!Directory.Exists(pFilePath) && !File.Exists(pFilePath))
                return false;

            FileAttributes attr = File.GetAttributes(pFilePath);
            // A folder is opened directly, while a file is opened with its parent folder and the
            // file selected.
            if ((attr & FileAttributes.Directory) == FileAttributes.Directory)
            {
                Process.Start("explorer.exe", pFilePath);
            }
            else
            {
                string arg = "/select,\"" + pFilePath + "\"";
                Process.Start("explorer.exe", arg);
            }
            return true;
        }

        /// <summary>
        /// @name : ChangeStringStatus
        /// @brief : Cambia el bool de status a string
        /// @date : 11-May-12
        /// @final_date : 11-May-12 
        /// @return : string con el tipo de edo anterior
        /// Status anterior : string
        /// </summary>
        public string ChangeStringStatus(bool status)
        {
            return status ? Enum.GetName(typeof(Status), Status.Abierto) : Enum.GetName(typeof(Status), Status.Cerrado);
        }

        /// <summary>
        /// @name : ChangeIntStatus
        /// @brief : Cambia el bool de status a int
        /// @return : int con el tipo de edo anterior
        /// Status anterior : string
        /// </summary>
        public int ChangeIntStatus(bool status)
        {
            return status ? Convert.ToInt32(Status.Abierto) : Convert.ToInt32(Status.Cerrado);
        }

        /// <summary>
        /// @name : ChangeCondition
        /// @brief : Cambia de string a desccion
        /// @return : string con la descripcion de el tipo de edo anterior
        /// </summary>
        public string ChangeCondition(string value)
        {
            return value == string.Empty ? "No" : "Si";
        }

        /// <summary>
        /// OBTIENE EL NOMBRE DE LA LOCALIDAD
        /// </summary>
        /// <returns></returns>
        public string LocalHostname()
        {
            IPHostEntry host = Dns.GetHostEntry(Dns.GetHostName());
            return host.HostName;
        }
        public void EncryptConnString(string pConfigPath)
        {
            try
            {
                System.Configuration.Configuration configuration;
                configuration = System.Configuration.ConfigurationManager.OpenExeConfiguration(pConfigPath);
                if (configuration != null)
                {
                    bool flag = false;
                    ConnectionStringsSection section = configuration.GetSection("connectionStrings") as ConnectionStringsSection;
                    if (section != null)
                    {
                        // The section is protected only when it is not locked and not already
                        // protected; a save happens only when it was changed.
                        if (!section.ElementInformation.IsLocked && !section.SectionInformation.IsLocked)
                        {
                            if (!section.SectionInformation.IsProtected)
                            {
                                flag = true;
                                section.SectionInformation.ProtectSection("DataProtectionConfigurationProvider");
                            }
                        }
                        if (flag)
                        {
                            // ForceSave writes the section even though only its protection
                            // changed.
                            section.SectionInformation.ForceSave = true;
                            configuration.Save(System.Configuration.ConfigurationSaveMode.Modified);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        #region "TINY MCE"

        //! @brief - funcion que crea un nuevo objeto tini mce editor
        //! @return : el javascript asociado  
        public static string GetTinyMceJS(string path, string control, int widthPercent, int height, bool enableXmlEncoding, bool editable)
        {
            StringBuilder sb = new StringBuilder();

            sb.Append("<script type=\"text/javascript\">");
            sb.Append("tinyMCE.init({");
            sb.Append("mode : \"exact\",");
            sb.Append("relative_urls: true,");
            if (enableXmlEncoding)
            {
                sb.Append("encoding : \"xml\",");
            }
            // On save, the editor turns &#39 sequences into &apos.
            sb.Append("setup: function (ed) { ed.onSaveContent.add(function (i, o) { o.content = o.content.replace(/&#39/g, \"&apos\"); });} ,");
            sb.Append(string.Format("elements: \"{0}\",", control));
            sb.Append("theme : \"advanced\",");
            sb.Append(string.Format("height: \"{0}\",", height.ToString()));
            sb.Append(string.Format("width: \"{0}%\",", widthPercent.ToString()));
            sb.Append("language: \"es\",");
            sb.Append("skin : \"o2k7\",");
            sb.Append("paste_retain_style_properties : \"all\",");


            if (editable)
            {
                sb.Append("plugins : \"advimage,advlink,emotions,iespell,inlinepopups,insertdatetime,preview,media,searchreplace,print,contextmenu,paste,directionality,fullscreen,noneditable,visualchars,nonbreaking,xhtmlxtras,template,aspnetbrowser\",");
                sb.Append("theme_advanced_buttons1: \"bold,italic,underline,strikethrough,|,justifyleft,justifycenter,justifyright,justifyfull,styleselect,formatselect,|,fontselect,fontsizeselect\",");
                sb.Append("theme_advanced_buttons2: \"cut,copy,paste,pastetext,pasteword,|,search,replace,|,bullist,numlist,|,outdent,indent,blockquote,|,undo,redo,|,link,unlink,|,aspnetbrowser,|,cleanup,code\",");
                sb.Append("theme_advanced_buttons3: \"insertdate,inserttime,preview,|,forecolor,backcolor\",");
                sb.Append("paste_text_linebreaktype : false,");
                sb.Append("theme_advanced_toolbar_location : \"top\",");
                sb.Append("theme_advanced_toolbar_align : \"left\",");
                sb.Append("theme_advanced_statusbar_location : \"bottom\",");
            }
            else
                sb.Append("readonly : 1,");

            // Kept last with no trailing comma, so the object literal closes cleanly after either
            // branch.
            sb.Append("theme_advanced_resizing : false");
            sb.Append("});");

            sb.Append("</script>");

            return sb.ToString();
        }
        #endregion
    }
}
