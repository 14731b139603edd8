namespace SOLBELOR.ClientManager {
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class DataSetConfiguration : global::System.Data.DataSet {
        
        /// <summary>
        ///Row event argument class
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class WebServiceRowChangeEvent : global::System.EventArgs {
            
            private WebServiceRow eventRow;
            
            private global::System.Data.DataRowAction eventAction;
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public WebServiceRowChangeEvent(WebServiceRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public WebServiceRow Row {
                get {
                    return this.eventRow;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataRowAction Action {
                get {
                    return this.eventAction;
                }
            }
        }
        
        /// <summary>
        ///Row event argument class
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class FoldersRowChangeEvent : global::System.EventArgs {
            
            private FoldersRow eventRow;
            
            private global::System.Data.DataRowAction eventAction;
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public FoldersRowChangeEvent(FoldersRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public FoldersRow Row {
                get {
                    return this.eventRow;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataRowAction Action {
                get {
                    return this.eventAction;
                }
            }
        }
        
        /// <summary>
        ///Row event argument class
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class ValidatorsRowChangeEvent : global::System.EventArgs {
            
            private ValidatorsRow eventRow;
            
            private global::System.Data.DataRowAction eventAction;
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public ValidatorsRowChangeEvent(ValidatorsRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public ValidatorsRow Row {
                get {
                    return this.eventRow;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataRowAction Action {
                get {
                    return this.eventAction;
                }
            }
        }
        
        /// <summary>
        ///Row event argument class
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class UserParameterRowChangeEvent : global::System.EventArgs {
            
            private UserParameterRow eventRow;
            
            private global::System.Data.DataRowAction eventAction;
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public UserParameterRowChangeEvent(UserParameterRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public UserParameterRow Row {
                get {
                    return this.eventRow;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataRowAction Action {
                get {
                    return this.eventAction;
                }
            }
        }
        
        /// <summary>
        ///Row event argument class
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class ValidatorRowChangeEvent : global::System.EventArgs {
            
            private ValidatorRow eventRow;
            
            private global::System.Data.DataRowAction eventAction;
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public ValidatorRowChangeEvent(ValidatorRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public ValidatorRow Row {
                get {
                    return this.eventRow;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataRowAction Action {
                get {
                    return this.eventAction;
                }
            }
        }
        
        /// <summary>
        ///Row event argument class
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class ModuleValidatorRowChangeEvent : global::System.EventArgs {
            
            private ModuleValidatorRow eventRow;
            
            private global::System.Data.DataRowAction eventAction;
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public ModuleValidatorRowChangeEvent(ModuleValidatorRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public ModuleValidatorRow Row {
                get {
                    return this.eventRow;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataRowAction Action {
                get {
                    return this.eventAction;
                }
            }
        }
        
        /// <summary>
        ///Row event argument class
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class FileExtensionValidatorRowChangeEvent : global::System.EventArgs {
            
            private FileExtensionValidatorRow eventRow;
            
            private global::System.Data.DataRowAction eventAction;
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public FileExtensionValidatorRowChangeEvent(FileExtensionValidatorRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public FileExtensionValidatorRow Row {
                get {
                    return this.eventRow;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataRowAction Action {
                get {
                    return this.eventAction;
                }
            }
        }
        
        public delegate void ApplicationConfigurationRowChangeEventHandler(object sender, ApplicationConfigurationRowChangeEvent e);
        
        public delegate void ApplicationRowChangeEventHandler(object sender, ApplicationRowChangeEvent e);
        
        public delegate void AutenticationRowChangeEventHandler(object sender, AutenticationRowChangeEvent e);
        
        public delegate void ConnectionRowChangeEventHandler(object sender, ConnectionRowChangeEvent e);
        
        public delegate void FileExtensionConfigurationRowChangeEventHandler(object sender, FileExtensionConfigurationRowChangeEvent e);
        
        public delegate void FileExtensionRowChangeEventHandler(object sender, FileExtensionRowChangeEvent e);
        
        public delegate void FileExtensionValidatorRowChangeEventHandler(object sender, FileExtensionValidatorRowChangeEvent e);
        
        public delegate void FoldersRowChangeEventHandler(object sender, FoldersRowChangeEvent e);
        
        public delegate void InboxConfigurationRowChangeEventHandler(object sender, InboxConfigurationRowChangeEvent e);
        
        public delegate void InboxRowChangeEventHandler(object sender, InboxRowChangeEvent e);
        
        public delegate void LoginConfigurationRowChangeEventHandler(object sender, LoginConfigurationRowChangeEvent e);
        
        public delegate void LoginRowChangeEventHandler(object sender, LoginRowChangeEvent e);
        
        public delegate void ModuleConfigurationRowChangeEventHandler(object sender, ModuleConfigurationRowChangeEvent e);
        
        public delegate void ModuleParameterRowChangeEventHandler(object sender, ModuleParameterRowChangeEvent e);
        
        public delegate void ModuleRowChangeEventHandler(object sender, ModuleRowChangeEvent e);
        
        public delegate void ModuleValidatorRowChangeEventHandler(object sender, ModuleValidatorRowChangeEvent e);
        
        public delegate void ParameterRowChangeEventHandler(object sender, ParameterRowChangeEvent e);
        
        public delegate void UserParameterRowChangeEventHandler(object sender, UserParameterRowChangeEvent e);
        
        public delegate void ValidatorRowChangeEventHandler(object sender, ValidatorRowChangeEvent e);
        
        public delegate void ValidatorsRowChangeEventHandler(object sender, ValidatorsRowChangeEvent e);
        
        public delegate void WebServiceRowChangeEventHandler(object sender, WebServiceRowChangeEvent e);
    }
}
