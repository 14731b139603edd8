using System;
using System.Configuration;


namespace SOLBELOR.CommonLibrary
{
	/// <summary>
	/// Maneja las secciones del archivo de configuración <code>App.Config</code>.
	/// </summary>
	public static class SectionHandler
	{
		/// <summary>
		/// Protege la sección de configuración indicada en <see cref="pSectionToEncrypt"/>
		/// </summary>
		/// <param name="pConfiguration">Archivo de configuración</param>
		/// <param name="pSectionToEncrypt">Nombre de la sección a proteger</param>
		public static void EncryptSection(Configuration pConfiguration,string pSectionToEncrypt)
		{
			// A null configuration, or a section that is missing, locked or already protected, is
			// left as it is and nothing is saved.
			try
			{
				if(pConfiguration != null)
				{
					bool saveConfig = false;
					ConfigurationSection section = pConfiguration.GetSection(pSectionToEncrypt);

					if(section != null)
					{
						//Se valida que la seccion no se encuentre bloqueada
						if(section.ElementInformation.IsLocked == false && section.SectionInformation.IsLocked == false)
						{
							//validar que no se encuentre protegida la sección
							if(!section.SectionInformation.IsProtected)
							{
								saveConfig = true;
								// The DPAPI provider ties the encrypted section to the machine key
								// by default, so the file cannot be decrypted elsewhere.
								section.SectionInformation.ProtectSection("DataProtectionConfigurationProvider");
							}
						}

						if(saveConfig)
						{
							// ForceSave writes the section even though only its protection
							// changed. Modified mode writes only changed sections.
							section.SectionInformation.ForceSave = true;
							pConfiguration.Save(ConfigurationSaveMode.Modified);
						}
					}
				}
			}
			catch(Exception ex)
			{
				throw ex;
			}
		}

		/// <summary>
		/// Desprotege la sección de configuración indicada en <see cref="pSectionToDecrypt"/>
		/// </summary>
		/// <param name="pConfiguration">Archivo de configuración</param>
		/// <param name="pSectionToDecrypt">Nombre de la sección a desprotejer</param>
		public static object DecryptSection(Configuration pConfiguration,string pSectionToDecrypt)
		{
			try
			{
				if(pConfiguration != null)
				{
					ConfigurationSection section = pConfiguration.GetSection(pSectionToDecrypt);

					if(section != null)
					{
						//Se valida que la seccion no se encuentre bloqueada
						if(section.ElementInformation.IsLocked == false && section.SectionInformation.IsLocked == false)
						{
							//desprotege la sección que se le provea.
							if(section.SectionInformation.IsProtected)
								section.SectionInformation.UnprotectSection();
						}

						// The unprotect above is not saved. The value is read through
						// ConfigurationManager for the running application.
						return ConfigurationManager.GetSection(pSectionToDecrypt);
					}
				}
				// Returned when the configuration or the section is missing.
				return null;
			}
			catch(Exception ex)
			{
				throw ex;
			}
		}
	}
}
