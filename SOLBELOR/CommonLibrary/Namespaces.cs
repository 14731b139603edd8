// Namespaces that files import but that hold nothing those files use.
namespace SOLBELOR.CommonLibrary.RuleManager_General { }
namespace SOLBELOR.CommonLibrary.GeneralLog { }
namespace SOLBELOR.CommonLibrary.AppConfiguration.ReplacementMap { }
namespace SOLBELOR.ClientManager.Forms { }
namespace PELSATRA_Security { }
