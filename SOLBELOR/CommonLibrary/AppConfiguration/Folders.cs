namespace SOLBELOR.CommonLibrary.AppConfiguration
{
    /// <summary>
    /// A folder of a module, the item type of FolderList.
    /// </summary>
    public class Folders
    {
    }
}
