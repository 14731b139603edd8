namespace SOLBELOR.CommonLibrary
{
	// Modo de operación, para que la administración de descargas se pueda hacer por
	// separado
    public enum TaskTypeEnum
    {
        /// <summary>
        /// Other is the default value and must stay first, since it is zero.
        /// </summary>
        Other, // Se debe utilizar por defecto para crear la administración de tareas
        Download,
        Send,
        Sign,
        Uploader = Send,
        FileSendTask = Sign,
        TaskFileReceiveAPP = Download
    }
}
