namespace SOLBELOR.ClientApp
{
    /// <summary>
    /// Made by SolbelorParent.LoadImages before the tool strip takes its images from imgLst; the
    /// images themselves come from the form's resources.
    /// </summary>
    public class ImageHelper
    {
    }
}
