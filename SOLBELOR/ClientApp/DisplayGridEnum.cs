/*
 * Lists the columns a display grid uses, identifier through progress.
 */
using System;

namespace SOLBELOR.ClientApp
{
    public enum DisplayGridEnum
    {
        Id,
        FileName, 
        Status,
        Action,
        Progress
    }
}
