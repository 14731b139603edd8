namespace SOLBELOR.CommonLibrary.AppConfiguration
{
	/// <summary>
	/// Settings for one file extension within a module. ToString gives only the extension, so two
	/// modules with the same extension print alike.
	/// </summary>
	public class FileExtensionVO
	{
		#region properties variables
		private int _idFileExtension;
		private string _module;
		private string _fileExtension;
		private string _PathXsd;
		private string _specialCharacter;
		/// <summary>
		/// -1 marks a size not given, the same value as SOLBELOR_DefaultValues.INT_NULL. The setter
		/// accepts any value.
		/// </summary>
		private int _maxFileSize = -1;
		private bool _isLongName;
		private bool _inExtension;
		#endregion

		#region Properties
		/// <summary>
		/// identificador interno de la extension de archivos
		/// </summary>
		public int IdFileExtension
		{
			get{return _idFileExtension;}
			set{_idFileExtension = value;}
		}

		/// <summary>
		/// Modulo al que se asocia la extension de archivos
		/// </summary>
		public string Module
		{
			get{return _module;}
			set{_module = value;}
		}

		/// <summary>
		/// extension de archivos
		/// </summary>
		public string FileExtension
		{
			get{return _fileExtension;}
			set{_fileExtension = value;}
		}

		/// <summary>
		/// Ruta del XSD que valida  los archivos en esta extensión
		/// </summary>
		public string PathXsd
		{
			get{return _PathXsd;}
			set{_PathXsd = value;}
		}

		/// <summary>
		/// Caracteres especiales que no se deben aceptar dentro del nombre de los archivivos que están bajo esta extensión
		/// </summary>
		public string SpecialCharacter
		{
			get{return _specialCharacter;}
			set{_specialCharacter = value;}
		}

		/// <summary>
		/// Máximo tamanio de archivo (En KB) aceptado bajo esta extensión.
		/// </summary>
		public int MaxFileSize
		{
			get {return _maxFileSize;}
			set {_maxFileSize = value;}
		}

		public bool IsLongName
		{
			get{return _isLongName;}
			set{_isLongName = value;}
		}

		public bool InExtension
		{
			get{return _inExtension;}
			set{_inExtension = value;}
		}
		#endregion

		#region Constructors
		/// <summary>
	/// Constructor de la clase FileExtensionVO
	/// </summary>
		public FileExtensionVO()	{	}

		/// <summary>
		/// Argument order matters: maxFileSize is in KB, then IsLongName, then InExtension.
		/// Swapping the two bools still compiles.
		/// </summary>
		public FileExtensionVO(int pIdFileExtension, string module, string fileExtension, string PathXsd,string specialCharacter,int maxFileSize,bool isLongName,bool inExtension)
		{
			_idFileExtension = pIdFileExtension;
			_module = module;
			_fileExtension = fileExtension;
			_PathXsd = PathXsd;
			_specialCharacter = specialCharacter;
			_maxFileSize = maxFileSize;
			_isLongName = isLongName;
			_inExtension = inExtension;
		}
		#endregion

		#region Methods
		/// <summary>
		/// Retorna una cadena con la extension de el archivo
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			// A null extension yields an empty string here, because string.Format prints null
			// arguments as empty.
			return string.Format("{0}",_fileExtension);
		}
		#endregion
	}
}
