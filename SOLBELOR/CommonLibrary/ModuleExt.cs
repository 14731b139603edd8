/*
 * Holds a module name and an application name, each reachable through a public field or its
 * matching property.
 */
namespace SOLBELOR.CommonLibrary
{
    public class ModuleExt
    {
        public string module;
        public string app;

        public string Module
        {
            get { return module; }
            set { module = value; }
        }

        public string App
        {
            get { return app; }
            set { app = value; }
        }
    }
}
