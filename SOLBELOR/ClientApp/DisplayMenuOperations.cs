/*
 * Names the menu actions on a displayed item, pause through locate.
 */
namespace SOLBELOR.ClientApp
{
    public enum DisplayMenuOperations
    {
        Pause,
        Continue,
        Cancel,
        Restart,
        FindLocation
    }
}
