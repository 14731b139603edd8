using System;
using System.IO;
using System.Collections.Specialized;
using System.Collections.Generic;
using System.Text;
using SOLBELOR.CommonLibrary.AppConfiguration;

namespace SOLBELOR.CommonLibrary.Validator
{

	/// <summary>
	/// Validator Base that has the virtual methods to be invoked in TaskFile
	/// </summary>
	public class ValidatorBase : SingletonGeneric<ValidatorBase>
	{

		# region "Member Functions"

		/// <summary>
		/// Maps the validator names used in module configuration to their types. Only the
		/// parameterless constructor fills this map.
		/// </summary>
		Dictionary<string, Type> _availableValidators;
		FileExtensionVO _fileExtension;

		public FileExtensionVO FileExtension
		{
			get { return _fileExtension; }
			set { _fileExtension = value; }
		}

		#endregion

		#region "Member Varibles"

        /// <summary>
        /// Objeto que lleva el buffer del archivo leido
        /// </summary>

        private Stream _fileBuffer;
        public Stream FileBuffer
        {
            get { return _fileBuffer; }
            set { _fileBuffer = value; }
        }

        /// <summary>
        /// Funciona para FileDiskNonZeroBytes. NO MOVER O REMOVER DE ESTE LUGAR.
        /// </summary>

        private FileStream _file;
        public FileStream File
        {
            get { return _file; }
            set { _file = value; }
        }

        /// <summary>
        /// Ruta del archivo original. Usado en FilesOfAllTagsValidator.cs
        /// </summary>
        private string _filePath;
        public string FilePath
        {
            get { return _filePath; }
            set { _filePath = value; }
        }

        /// <summary>
        /// Objeto que contiene parámetros del módulo. Usado en FilesOfAllTagsValidator.cs
        /// </summary>
        private SolbelorConfigModule _vcm;
        public SolbelorConfigModule Vcm
        {
            get { return _vcm; }
            set { _vcm = value; }
        }

        /// <summary>
        /// Mensaje de éxito de las validaciones
        /// </summary>
        private string _messageOK;
        public string MessageOK
        {
            get { return _messageOK; }
            set { _messageOK = value; }
        }

        /// <summary>
        /// Mensaje de error de las validaciones
        /// </summary>
        private string _messageError;
        public string MessageError
        {
            get { return _messageError; }
            set { _messageError = value; }
        }

        /// <summary>
        /// Parámetros del validador
        /// </summary>
        public NameValueCollection Parameters
        {
            get { return _parameters; }
        }
        private NameValueCollection _parameters = new NameValueCollection();

        # endregion

        # region "Constructors"

        /// <summary>
        /// Constructor por default
        /// </summary>
        public ValidatorBase()
		{
			// Each name may be registered once, since Dictionary.Add throws on a duplicate key. A
			// registered type needs a public constructor taking (SolbelorConfigModule,
			// FileExtensionVO), because GetValidatorsFromConfigModule invokes that one.
			_availableValidators = new Dictionary<string, Type>();
			_availableValidators.Add("Validator_AllTags", typeof(Validator_AllTags)); 
			_availableValidators.Add("Validator_MaxSize", typeof(Validator_MaxSize));
			_availableValidators.Add("Validator_SchemaXSD", typeof(Validator_SchemaXSD));
            _availableValidators.Add("Validator_NonZeroBytes", typeof(Validator_NonZeroBytes));
        }

        /// <summary>
        /// Constructor que pide parámetros del módulo
        /// </summary>
        /// <param name="pVcm">Objeto que contiene info del módulo. Consumido en NamespaceLibrary.cs</param>
        /// <param name="pFileExtension">Extensión del archivo a ser usada en la validación. Consumido en NamespaceLibrary.cs</param>
        public ValidatorBase(SolbelorConfigModule pVcm, FileExtensionVO pFileExtension)
        {
            this.Vcm = pVcm;
            _fileExtension = pFileExtension;
        }
        #endregion

        # region "Functions"

        /// <summary>
        /// Builds a fresh validator for each configuration entry whose extension matches and whose
        /// name is registered, in configuration order. Unknown names are skipped without error, and
        /// a name listed twice yields two instances. Call this on the instance built by the
        /// parameterless constructor, the only one that fills the name map.
        /// </summary>
        public List<ValidatorBase> GetValidatorsFromConfigModule(SolbelorConfigModule vcm, FileExtensionVO pFileExtension)
        {
            List<ValidatorBase> validatorList = new List<ValidatorBase>();
            ValidatorBase newValidator;
            foreach (FileExtensionValidator fileValidator in vcm.ExtensionValidatorList)
            {
                if (fileValidator.FileExtension == pFileExtension.FileExtension && _availableValidators.ContainsKey(fileValidator.Validator))
                {
                    newValidator = (ValidatorBase) Activator.CreateInstance(_availableValidators[fileValidator.Validator],new Object[]{vcm, pFileExtension});
                    // Init runs before the validator is handed out, so an override can prepare
                    // state from Vcm and FileExtension.
                    newValidator.Init();
                    validatorList.Add(newValidator);
                }
            }
            return validatorList;
        }

        public Encoding GetDefaultEncoding()
        {
            return Encoding.UTF8;
        }

        #endregion
        #region "Generic Class Methods"

        public virtual void Init() {
                
        }

        /// <summary>
        /// Checa las validaciones pertinentes a la clase que implemente el objeto
        /// </summary>
        /// <returns>el valor true cuando cumple con las validaciones presentadas</returns>
        public virtual bool IsValid() {
            // A validator that does not override this accepts every file.
            return true;
        }

        public override string ToString()
        {
            return String.Empty;
        }

        #endregion
	}
}
