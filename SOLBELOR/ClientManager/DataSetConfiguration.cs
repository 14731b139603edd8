/*
 * Wraps the rows of a typed DataSet's tables in classes whose properties read and write each cell
 * with its proper .NET type. The owning table creates each row through a DataRowBuilder, and the
 * row's constructor caches that table in its typed form. Every property getter and setter then
 * reaches its cell through the cached table's column object. Getters cast the stored object and
 * turn a failed cast, which is what a DBNull cell produces, into StrongTypingException. The
 * IsXNull and SetXNull pairs test for DBNull and write it, so callers check IsXNull before reading
 * any column that may hold no value. Several tables share key names such as IdApplication,
 * IdInbox, IdModule, IdFileExtension and IdLoginConfig, but these classes offer no lookup across
 * tables, so callers match the values themselves.
 */
namespace SOLBELOR.ClientManager {
    

    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class DataSetConfiguration : global::System.Data.DataSet {
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class ApplicationRow : global::System.Data.DataRow {
            
            /// <summary>
            /// The constructor takes a DataRowBuilder, which a DataTable supplies when it builds a
            /// row, so ApplicationRow instances come from the owning table, for example through its
            /// NewRow method, and not from direct construction elsewhere.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal ApplicationRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                // Caches the owning table in its typed form so every accessor below can reach its
                // column objects without casting again. If the row belonged to a table of another
                // type, this cast would throw InvalidCastException while the row is being built.
                this.tableApplication = ((ApplicationDataTable)(this.Table));
            }
            
            /// <summary>
            /// Typed view of the IdApplication cell. The getter unboxes the stored object to int,
            /// so a cell holding 42 returns 42, while a DBNull cell fails the cast and goes to the
            /// catch below.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int IdApplication {
                get {
                    try {
                        // Indexing by the DataColumn object reads the row's default version of the
                        // cell. During an open BeginEdit, that is the proposed value, not the last
                        // accepted one.
                        return ((int)(this[this.tableApplication.IdApplicationColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        // The InvalidCastException raised by casting DBNull is rethrown as
                        // StrongTypingException, with the original kept as the inner exception.
                        // Calling IsIdApplicationNull first avoids the exception.
                        throw new global::System.Data.StrongTypingException("The value for column \'IdApplication\' in table \'Application\' is DBNull.", e);
                    }
                }
                // The indexer setter lets DataRow check the value against the column's type and
                // constraints. On an Unchanged row edited outside BeginEdit, the row state becomes
                // Modified.
                set {
                    this[this.tableApplication.IdApplicationColumn] = value;
                }
            }
            
            /// <summary>
            /// The getter casts the stored object to string. An empty string in the cell comes back
            /// as "", but DBNull fails the cast, so the two stay distinct and only DBNull throws.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Application {
                get {
                    try {
                        return ((string)(this[this.tableApplication.ApplicationColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        // Reached only when the string cast fails, which for this column is the
                        // DBNull case. The message text matches the column and table named in it.
                        throw new global::System.Data.StrongTypingException("The value for column \'Application\' in table \'Application\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableApplication.ApplicationColumn] = value;
                }
            }
            
            /// <summary>
            /// Unboxes the cell to bool. A DBNull cell does not default to false but throws below,
            /// so callers that treat a missing flag as inactive must test IsActiveNull first.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Active {
                get {
                    try {
                        return ((bool)(this[this.tableApplication.ActiveColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Active\' in table \'Application\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableApplication.ActiveColumn] = value;
                }
            }
            
            /// <summary>
            /// Returns true only for DBNull. A stored 0 counts as a present value. This is the
            /// guard that makes a later IdApplication read safe from StrongTypingException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIdApplicationNull() {
                return this.IsNull(this.tableApplication.IdApplicationColumn);
            }
            
            /// <summary>
            /// Writes DBNull through the same indexer path as the setter. If the column forbids
            /// nulls, DataRow rejects the write with NoNullAllowedException; otherwise the row
            /// state changes as for any other edit.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetIdApplicationNull() {
                this[this.tableApplication.IdApplicationColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// True when the Application cell holds DBNull, and false for an empty string, which is
            /// a stored value.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsApplicationNull() {
                return this.IsNull(this.tableApplication.ApplicationColumn);
            }
            
            /// <summary>
            /// Clears the Application cell to DBNull. Afterwards IsApplicationNull returns true and
            /// the Application getter throws until a string is assigned again.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetApplicationNull() {
                this[this.tableApplication.ApplicationColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Reports whether the Active flag has no value. Only a true result makes the Active
            /// getter throw.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsActiveNull() {
                return this.IsNull(this.tableApplication.ActiveColumn);
            }
            
            /// <summary>
            /// Puts DBNull in the Active cell, which is a third state besides true and false.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetActiveNull() {
                this[this.tableApplication.ActiveColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class ApplicationConfigurationRow : global::System.Data.DataRow {
            
            /// <summary>
            /// Typed reference to the owning ApplicationConfiguration table, set once in the
            /// constructor. All accessors of this row read their column objects from it.
            /// </summary>
            private ApplicationConfigurationDataTable tableApplicationConfiguration;
            
            /// <summary>
            /// Built only from the DataRowBuilder the ApplicationConfiguration table passes when it
            /// creates a row.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal ApplicationConfigurationRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                // Casts the generic Table to its typed form once, so the getters and setters below
                // need no further casts.
                this.tableApplicationConfiguration = ((ApplicationConfigurationDataTable)(this.Table));
            }
            
            /// <summary>
            /// IdLoginConfig as an int. A stored value of 7 returns 7, while DBNull leads to
            /// StrongTypingException. The same key name appears in InboxConfigurationRow.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int IdLoginConfig {
                get {
                    try {
                        return ((int)(this[this.tableApplicationConfiguration.IdLoginConfigColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        // The message is joined from two string literals into one text. It is
                        // raised only when the int cast fails.
                        throw new global::System.Data.StrongTypingException("The value for column \'IdLoginConfig\' in table \'ApplicationConfiguration" +
                                "\' is DBNull.", e);
                    }
                }
                // Sends the int into the cell through DataRow, which applies the column's type and
                // constraint checks and updates the row state.
                set {
                    this[this.tableApplicationConfiguration.IdLoginConfigColumn] = value;
                }
            }
            
            /// <summary>
            /// IdApplication in this table holds the same kind of key as
            /// ApplicationRow.IdApplication. Nothing here checks that a matching ApplicationRow
            /// exists; joining the two is up to the caller.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int IdApplication {
                get {
                    try {
                        return ((int)(this[this.tableApplicationConfiguration.IdApplicationColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'IdApplication\' in table \'ApplicationConfiguration" +
                                "\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableApplicationConfiguration.IdApplicationColumn] = value;
                }
            }
            
            /// <summary>
            /// True only when IdLoginConfig holds DBNull. Check it before reading the int property.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIdLoginConfigNull() {
                return this.IsNull(this.tableApplicationConfiguration.IdLoginConfigColumn);
            }
            
            /// <summary>
            /// Sets IdLoginConfig to DBNull. A column that forbids nulls rejects this with an
            /// exception instead of storing it.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetIdLoginConfigNull() {
                this[this.tableApplicationConfiguration.IdLoginConfigColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Guard for the IdApplication getter of this row. True means the getter would throw.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIdApplicationNull() {
                return this.IsNull(this.tableApplicationConfiguration.IdApplicationColumn);
            }
            
            /// <summary>
            /// Clears this row's IdApplication key to DBNull. Other rows that hold the same number
            /// are not touched.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetIdApplicationNull() {
                this[this.tableApplicationConfiguration.IdApplicationColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class AutenticationRow : global::System.Data.DataRow {
            
            /// <summary>
            /// Typed reference to the Autentication table that owns this row, cached by the
            /// constructor for all column lookups.
            /// </summary>
            private AutenticationDataTable tableAutentication;
            
            /// <summary>
            /// Rows of this type exist only as products of the Autentication table's row-building
            /// path.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal AutenticationRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                // A failed cast here would mean the row was built for a table of another type.
                this.tableAutentication = ((AutenticationDataTable)(this.Table));
            }
            
            /// <summary>
            /// Unboxes IdAutentication to int. A DBNull cell throws StrongTypingException instead
            /// of returning 0.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int IdAutentication {
                get {
                    try {
                        return ((int)(this[this.tableAutentication.IdAutenticationColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        // Rewraps the cast failure, keeping the original exception as the inner
                        // one for diagnosis.
                        throw new global::System.Data.StrongTypingException("The value for column \'IdAutentication\' in table \'Autentication\' is DBNull" +
                                ".", e);
                    }
                }
                set {
                    this[this.tableAutentication.IdAutenticationColumn] = value;
                }
            }
            
            /// <summary>
            /// The Autentication text cell, read with a string cast. Empty text is returned as is,
            /// and DBNull throws.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Autentication {
                get {
                    try {
                        return ((string)(this[this.tableAutentication.AutenticationColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        // The message literal ends with an empty string joined on, which does not
                        // change the text shown.
                        throw new global::System.Data.StrongTypingException("The value for column \'Autentication\' in table \'Autentication\' is DBNull." +
                                "", e);
                    }
                }
                // Stores the string through DataRow's indexer. Assigning null here is not the same
                // as SetAutenticationNull, so use that method to mark the value as missing.
                set {
                    this[this.tableAutentication.AutenticationColumn] = value;
                }
            }
            
            /// <summary>
            /// True when IdAutentication has no value, meaning the int getter would fail.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIdAutenticationNull() {
                return this.IsNull(this.tableAutentication.IdAutenticationColumn);
            }
            
            /// <summary>
            /// Writes DBNull into IdAutentication, subject to the column's AllowDBNull setting.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetIdAutenticationNull() {
                this[this.tableAutentication.IdAutenticationColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Distinguishes DBNull from an empty Autentication string, which returns false here.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsAutenticationNull() {
                return this.IsNull(this.tableAutentication.AutenticationColumn);
            }
            
            /// <summary>
            /// Marks the Autentication text as missing. The getter throws afterwards until a new
            /// value is set.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetAutenticationNull() {
                this[this.tableAutentication.AutenticationColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class ConnectionRow : global::System.Data.DataRow {
            
            /// <summary>
            /// Typed reference to the owning Connection table, cached by the constructor for all
            /// column lookups.
            /// </summary>
            private ConnectionDataTable tableConnection;
            
            /// <summary>
            /// Only the Connection table's row-building path can call this constructor.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal ConnectionRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                // Caches the typed table once, so the accessors stay plain indexer reads and
                // writes.
                this.tableConnection = ((ConnectionDataTable)(this.Table));
            }
            
            /// <summary>
            /// IdConnection unboxed to int. For example, a cell holding 3 returns 3, and DBNull
            /// raises StrongTypingException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int IdConnection {
                get {
                    try {
                        return ((int)(this[this.tableConnection.IdConnectionColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'IdConnection\' in table \'Connection\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableConnection.IdConnectionColumn] = value;
                }
            }
            
            /// <summary>
            /// ConnectionType is read as free text. The getter performs no check against any fixed
            /// set of values, and any string stored in the cell is returned unchanged.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ConnectionType {
                get {
                    try {
                        return ((string)(this[this.tableConnection.ConnectionTypeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        // Raised when the cell holds DBNull, because the string cast cannot
                        // convert it.
                        throw new global::System.Data.StrongTypingException("The value for column \'ConnectionType\' in table \'Connection\' is DBNull.", e);
                    }
                }
                // Stores any string. Rules about which connection types are valid are not enforced
                // by this setter.
                set {
                    this[this.tableConnection.ConnectionTypeColumn] = value;
                }
            }
            
            /// <summary>
            /// True for a DBNull IdConnection. Check it before the int getter.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIdConnectionNull() {
                return this.IsNull(this.tableConnection.IdConnectionColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetIdConnectionNull() {
                // Assigns DBNull to IdConnection through the normal edit path, so the row state
                // and constraints behave as for any write.
                this[this.tableConnection.IdConnectionColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Reports a missing ConnectionType, which is separate from an empty string.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsConnectionTypeNull() {
                return this.IsNull(this.tableConnection.ConnectionTypeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetConnectionTypeNull() {
                // Clears ConnectionType to DBNull, after which reading the property throws.
                this[this.tableConnection.ConnectionTypeColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class FileExtensionRow : global::System.Data.DataRow {
            
            /// <summary>
            /// Typed reference to the FileExtension table, the widest row shown here. Every
            /// accessor below reaches its column object through this field.
            /// </summary>
            private FileExtensionDataTable tableFileExtension;
            
            /// <summary>
            /// Created only through the FileExtension table's DataRowBuilder.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal FileExtensionRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                // Single typed cast, reused by all the property and null-helper pairs in this
                // class.
                this.tableFileExtension = ((FileExtensionDataTable)(this.Table));
            }
            
            /// <summary>
            /// IdFileExtension as int. It is the same key name that FileExtensionConfigurationRow
            /// holds, so callers can match rows across the two tables by this number.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int IdFileExtension {
                get {
                    try {
                        return ((int)(this[this.tableFileExtension.IdFileExtensionColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'IdFileExtension\' in table \'FileExtension\' is DBNu" +
                                "ll.", e);
                    }
                }
                set {
                    this[this.tableFileExtension.IdFileExtensionColumn] = value;
                }
            }
            
            /// <summary>
            /// IdApplication in a FileExtension row lets callers group extensions by the number
            /// used in ApplicationRow.IdApplication. No lookup is done here.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int IdApplication {
                get {
                    try {
                        return ((int)(this[this.tableFileExtension.IdApplicationColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'IdApplication\' in table \'FileExtension\' is DBNull" +
                                ".", e);
                    }
                }
                set {
                    this[this.tableFileExtension.IdApplicationColumn] = value;
                }
            }
            
            /// <summary>
            /// The extension text, returned exactly as stored. The getter does not trim or change
            /// case, so ".XML" and ".xml" come back as different strings.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string FileExtension {
                get {
                    try {
                        return ((string)(this[this.tableFileExtension.FileExtensionColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FileExtension\' in table \'FileExtension\' is DBNul" +
                                "l.", e);
                    }
                }
                set {
                    this[this.tableFileExtension.FileExtensionColumn] = value;
                }
            }
            
            /// <summary>
            /// Description is read with a string cast. A DBNull description throws, so display code
            /// should call IsDescriptionNull first.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Description {
                get {
                    try {
                        return ((string)(this[this.tableFileExtension.DescriptionColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Description\' in table \'FileExtension\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableFileExtension.DescriptionColumn] = value;
                }
            }
            
            /// <summary>
            /// Active flag for this extension. As with ApplicationRow.Active, a DBNull cell throws
            /// rather than reading as false.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Active {
                get {
                    try {
                        return ((bool)(this[this.tableFileExtension.ActiveColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Active\' in table \'FileExtension\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableFileExtension.ActiveColumn] = value;
                }
            }
            
            /// <summary>
            /// Module is a text cell alongside the separate integer IdModule. The two are stored
            /// independently, and nothing here keeps them consistent.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Module {
                get {
                    try {
                        return ((string)(this[this.tableFileExtension.ModuleColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Module\' in table \'FileExtension\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableFileExtension.ModuleColumn] = value;
                }
            }
            
            /// <summary>
            /// PathXsd text, returned as stored. The getter does not check whether the path exists.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string PathXsd {
                get {
                    try {
                        return ((string)(this[this.tableFileExtension.PathXsdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PathXsd\' in table \'FileExtension\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableFileExtension.PathXsdColumn] = value;
                }
            }
            
            /// <summary>
            /// SpecialCharacter is a string, not a char, so it can hold zero, one or several
            /// characters. The getter returns whatever text the cell holds.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SpecialCharacter {
                get {
                    try {
                        return ((string)(this[this.tableFileExtension.SpecialCharacterColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SpecialCharacter\' in table \'FileExtension\' is DBNu" +
                                "ll.", e);
                    }
                }
                set {
                    this[this.tableFileExtension.SpecialCharacterColumn] = value;
                }
            }
            
            /// <summary>
            /// MaxFileSize unboxed to int. Any int stored in the cell, including 0 or a negative
            /// number, comes back unchanged, because the getter applies no range check.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int MaxFileSize {
                get {
                    try {
                        return ((int)(this[this.tableFileExtension.MaxFileSizeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MaxFileSize\' in table \'FileExtension\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableFileExtension.MaxFileSizeColumn] = value;
                }
            }
            
            /// <summary>
            /// InExtension is an int cell, returned as stored.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int InExtension {
                get {
                    try {
                        return ((int)(this[this.tableFileExtension.InExtensionColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'InExtension\' in table \'FileExtension\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableFileExtension.InExtensionColumn] = value;
                }
            }
            
            /// <summary>
            /// IsLongName holds an int, not a bool, so callers compare the number themselves. For
            /// example, a stored 1 returns 1 and is not turned into true.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int IsLongName {
                // Because IsLongName is a property, the matching null test below is named
                // IsIsLongNameNull.
                get {
                    try {
                        return ((int)(this[this.tableFileExtension.IsLongNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'IsLongName\' in table \'FileExtension\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableFileExtension.IsLongNameColumn] = value;
                }
            }
            
            /// <summary>
            /// IdModule as int. FileExtensionConfigurationRow carries a column of the same name, so
            /// callers can pair rows by this value.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int IdModule {
                get {
                    try {
                        return ((int)(this[this.tableFileExtension.IdModuleColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'IdModule\' in table \'FileExtension\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableFileExtension.IdModuleColumn] = value;
                }
            }
            
            /// <summary>
            /// True when IdFileExtension is DBNull, which is typical of a row whose key has not
            /// been assigned yet.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIdFileExtensionNull() {
                return this.IsNull(this.tableFileExtension.IdFileExtensionColumn);
            }
            
            /// <summary>
            /// Sets the IdFileExtension key to DBNull, which a non-null key column rejects with an
            /// exception.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetIdFileExtensionNull() {
                this[this.tableFileExtension.IdFileExtensionColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Guard for this row's IdApplication getter.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIdApplicationNull() {
                return this.IsNull(this.tableFileExtension.IdApplicationColumn);
            }
            
            /// <summary>
            /// Clears the IdApplication link of this extension row only.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetIdApplicationNull() {
                this[this.tableFileExtension.IdApplicationColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Tests the extension text for DBNull. An empty string is treated as present.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFileExtensionNull() {
                return this.IsNull(this.tableFileExtension.FileExtensionColumn);
            }
            
            /// <summary>
            /// Marks the extension text as missing. The FileExtension getter throws after this
            /// call.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFileExtensionNull() {
                this[this.tableFileExtension.FileExtensionColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Returns true when no Description is stored.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDescriptionNull() {
                return this.IsNull(this.tableFileExtension.DescriptionColumn);
            }
            
            /// <summary>
            /// Writes DBNull into Description through the usual DataRow edit path.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDescriptionNull() {
                this[this.tableFileExtension.DescriptionColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// True when the Active flag is DBNull. The flag then reads as neither true nor false,
            /// and its getter throws.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsActiveNull() {
                return this.IsNull(this.tableFileExtension.ActiveColumn);
            }
            
            /// <summary>
            /// Clears the Active flag to DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetActiveNull() {
                this[this.tableFileExtension.ActiveColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Tests only the Module text. IdModule has its own null test further down.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModuleNull() {
                return this.IsNull(this.tableFileExtension.ModuleColumn);
            }
            
            /// <summary>
            /// Sets the Module text to DBNull without touching IdModule.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModuleNull() {
                this[this.tableFileExtension.ModuleColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// True when no PathXsd is stored.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPathXsdNull() {
                return this.IsNull(this.tableFileExtension.PathXsdColumn);
            }
            
            /// <summary>
            /// Clears PathXsd to DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPathXsdNull() {
                this[this.tableFileExtension.PathXsdColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// True when SpecialCharacter is DBNull. An empty string returns false.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSpecialCharacterNull() {
                return this.IsNull(this.tableFileExtension.SpecialCharacterColumn);
            }
            
            /// <summary>
            /// Writes DBNull into SpecialCharacter.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSpecialCharacterNull() {
                this[this.tableFileExtension.SpecialCharacterColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Check this before reading MaxFileSize, because a DBNull size makes the int getter
            /// throw instead of returning 0.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMaxFileSizeNull() {
                return this.IsNull(this.tableFileExtension.MaxFileSizeColumn);
            }
            
            /// <summary>
            /// Clears MaxFileSize to DBNull, which is distinct from storing 0.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetMaxFileSizeNull() {
                this[this.tableFileExtension.MaxFileSizeColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// True when InExtension holds DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsInExtensionNull() {
                return this.IsNull(this.tableFileExtension.InExtensionColumn);
            }
            
            /// <summary>
            /// Sets InExtension to DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetInExtensionNull() {
                this[this.tableFileExtension.InExtensionColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// The doubled "IsIs" comes from joining the Is prefix to the property name IsLongName.
            /// The method tests that column for DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIsLongNameNull() {
                return this.IsNull(this.tableFileExtension.IsLongNameColumn);
            }
            
            /// <summary>
            /// Writes DBNull into the IsLongName cell.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetIsLongNameNull() {
                this[this.tableFileExtension.IsLongNameColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Tests the integer IdModule for DBNull, separately from the Module text.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIdModuleNull() {
                return this.IsNull(this.tableFileExtension.IdModuleColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetIdModuleNull() {
                // Clears IdModule to DBNull. The Module text keeps its value.
                this[this.tableFileExtension.IdModuleColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class FileExtensionConfigurationRow : global::System.Data.DataRow {
            
            /// <summary>
            /// Typed reference to the FileExtensionConfiguration table, whose rows pair an IdModule
            /// with an IdFileExtension.
            /// </summary>
            private FileExtensionConfigurationDataTable tableFileExtensionConfiguration;
            
            /// <summary>
            /// Built only through the owning table's DataRowBuilder.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal FileExtensionConfigurationRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                // Caches the typed table, so both key accessors reuse the same column lookups.
                this.tableFileExtensionConfiguration = ((FileExtensionConfigurationDataTable)(this.Table));
            }
            
            /// <summary>
            /// IdModule of this pairing as int. Several rows may share one IdModule, because
            /// nothing here enforces uniqueness.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int IdModule {
                get {
                    try {
                        return ((int)(this[this.tableFileExtensionConfiguration.IdModuleColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'IdModule\' in table \'FileExtensionConfiguration\' is " +
                                "DBNull.", e);
                    }
                }
                set {
                    this[this.tableFileExtensionConfiguration.IdModuleColumn] = value;
                }
            }
            
            /// <summary>
            /// IdFileExtension side of the pairing. It holds the same number as
            /// FileExtensionRow.IdFileExtension for the extension it refers to.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int IdFileExtension {
                get {
                    try {
                        return ((int)(this[this.tableFileExtensionConfiguration.IdFileExtensionColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        // Raised on a DBNull key, with the cast failure kept as the inner
                        // exception.
                        throw new global::System.Data.StrongTypingException("The value for column \'IdFileExtension\' in table \'FileExtensionConfigurat" +
                                "ion\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableFileExtensionConfiguration.IdFileExtensionColumn] = value;
                }
            }
            
            /// <summary>
            /// True when the pairing has no IdModule.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIdModuleNull() {
                return this.IsNull(this.tableFileExtensionConfiguration.IdModuleColumn);
            }
            
            /// <summary>
            /// Clears IdModule to DBNull, subject to the column allowing it.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetIdModuleNull() {
                this[this.tableFileExtensionConfiguration.IdModuleColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// True when the pairing has no IdFileExtension.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIdFileExtensionNull() {
                return this.IsNull(this.tableFileExtensionConfiguration.IdFileExtensionColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetIdFileExtensionNull() {
                // Clears IdFileExtension to DBNull.
                this[this.tableFileExtensionConfiguration.IdFileExtensionColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class InboxRow : global::System.Data.DataRow {
            
            /// <summary>
            /// Typed reference to the Inbox table, cached for the five accessor pairs below.
            /// </summary>
            private InboxDataTable tableInbox;
            
            /// <summary>
            /// Created by the Inbox table's row-building path only.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal InboxRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                // One cast of Table, reused by every accessor of this row.
                this.tableInbox = ((InboxDataTable)(this.Table));
            }
            
            /// <summary>
            /// IdInbox as int, the same key name that InboxConfigurationRow.IdInbox carries.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int IdInbox {
                get {
                    try {
                        return ((int)(this[this.tableInbox.IdInboxColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'IdInbox\' in table \'Inbox\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableInbox.IdInboxColumn] = value;
                }
            }
            
            /// <summary>
            /// Key is returned exactly as stored text. The getter does no decoding, parsing or
            /// validation.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Key {
                get {
                    try {
                        return ((string)(this[this.tableInbox.KeyColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Key\' in table \'Inbox\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableInbox.KeyColumn] = value;
                }
            }
            
            /// <summary>
            /// The Inbox text cell, read with a string cast. DBNull throws.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Inbox {
                get {
                    try {
                        return ((string)(this[this.tableInbox.InboxColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Inbox\' in table \'Inbox\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableInbox.InboxColumn] = value;
                }
            }
            
            /// <summary>
            /// Active flag for the inbox. DBNull throws instead of meaning false.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Active {
                get {
                    try {
                        return ((bool)(this[this.tableInbox.ActiveColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Active\' in table \'Inbox\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableInbox.ActiveColumn] = value;
                }
            }
            
            /// <summary>
            /// Vector is a plain string column, returned as stored, with no conversion to bytes or
            /// other types.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Vector {
                get {
                    try {
                        return ((string)(this[this.tableInbox.VectorColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Vector\' in table \'Inbox\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableInbox.VectorColumn] = value;
                }
            }
            
            /// <summary>
            /// Guard for the IdInbox getter.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIdInboxNull() {
                return this.IsNull(this.tableInbox.IdInboxColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetIdInboxNull() {
                // Writes DBNull into IdInbox, subject to AllowDBNull.
                this[this.tableInbox.IdInboxColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// True when Key holds DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsKeyNull() {
                return this.IsNull(this.tableInbox.KeyColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetKeyNull() {
                // Clears Key to DBNull.
                this[this.tableInbox.KeyColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// True when the Inbox text is missing.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsInboxNull() {
                return this.IsNull(this.tableInbox.InboxColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetInboxNull() {
                // Clears the Inbox text to DBNull.
                this[this.tableInbox.InboxColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Reports whether the Active flag is DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsActiveNull() {
                return this.IsNull(this.tableInbox.ActiveColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetActiveNull() {
                // Sets the Active flag to DBNull.
                this[this.tableInbox.ActiveColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// True when Vector holds DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsVectorNull() {
                return this.IsNull(this.tableInbox.VectorColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetVectorNull() {
                // Clears Vector to DBNull.
                this[this.tableInbox.VectorColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class InboxConfigurationRow : global::System.Data.DataRow {
            
            /// <summary>
            /// Typed reference to the InboxConfiguration table, whose rows pair an IdLoginConfig
            /// with an IdInbox.
            /// </summary>
            private InboxConfigurationDataTable tableInboxConfiguration;
            
            /// <summary>
            /// Only the InboxConfiguration table's DataRowBuilder reaches this constructor.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal InboxConfigurationRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                // Caches the typed table, so both key accessors use its columns directly.
                this.tableInboxConfiguration = ((InboxConfigurationDataTable)(this.Table));
            }
            
            /// <summary>
            /// IdLoginConfig as int. It shares its name with
            /// ApplicationConfigurationRow.IdLoginConfig, and callers can match the two by value.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int IdLoginConfig {
                get {
                    try {
                        return ((int)(this[this.tableInboxConfiguration.IdLoginConfigColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'IdLoginConfig\' in table \'InboxConfiguration\' is D" +
                                "BNull.", e);
                    }
                }
                set {
                    this[this.tableInboxConfiguration.IdLoginConfigColumn] = value;
                }
            }
            
            /// <summary>
            /// IdInbox side of the pairing. It holds the same number as InboxRow.IdInbox for the
            /// inbox it refers to.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int IdInbox {
                get {
                    try {
                        return ((int)(this[this.tableInboxConfiguration.IdInboxColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'IdInbox\' in table \'InboxConfiguration\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableInboxConfiguration.IdInboxColumn] = value;
                }
            }
            
            /// <summary>
            /// True when this pairing has no IdLoginConfig.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIdLoginConfigNull() {
                return this.IsNull(this.tableInboxConfiguration.IdLoginConfigColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetIdLoginConfigNull() {
                // Clears IdLoginConfig to DBNull.
                this[this.tableInboxConfiguration.IdLoginConfigColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// True when this pairing has no IdInbox.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIdInboxNull() {
                return this.IsNull(this.tableInboxConfiguration.IdInboxColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetIdInboxNull() {
                // Clears IdInbox to DBNull.
                this[this.tableInboxConfiguration.IdInboxColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class LoginRow : global::System.Data.DataRow {
            
            /// <summary>
            /// Typed reference to the Login table, used by the five accessors below.
            /// </summary>
            private LoginDataTable tableLogin;
            
            /// <summary>
            /// Created only through the Login table's row-building path.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal LoginRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                // Caches the typed table for the column lookups in each property.
                this.tableLogin = ((LoginDataTable)(this.Table));
            }
            
            /// <summary>
            /// IdLogin as int. As elsewhere, a DBNull cell raises StrongTypingException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int IdLogin {
                get {
                    try {
                        return ((int)(this[this.tableLogin.IdLoginColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'IdLogin\' in table \'Login\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableLogin.IdLoginColumn] = value;
                }
            }
            
            /// <summary>
            /// Login name returned as stored text. This class declares no IsLoginNull helper, so
            /// the inherited DataRow.IsNull can be used to test the cell before reading.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Login {
                get {
                    try {
                        return ((string)(this[this.tableLogin.LoginColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Login\' in table \'Login\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableLogin.LoginColumn] = value;
                }
            }
            
            /// <summary>
            /// Name text. DBNull throws, because the string cast cannot convert it.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Name {
                get {
                    try {
                        return ((string)(this[this.tableLogin.NameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Name\' in table \'Login\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableLogin.NameColumn] = value;
                }
            }
            
            /// <summary>
            /// LastName text, read and written just like Name.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LastName {
                get {
                    try {
                        return ((string)(this[this.tableLogin.LastNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LastName\' in table \'Login\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableLogin.LastNameColumn] = value;
                }
            }
            
            /// <summary>
            /// Password is returned exactly as the cell holds it. The getter and setter apply no
            /// hashing, encoding or comparison.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Password {
                get {
                    try {
                        return ((string)(this[this.tableLogin.PasswordColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Password\' in table \'Login\' is DBNull.", e);
                    }
                }
                // Stores the given string through DataRow's indexer, replacing the previous value
                // in the row's current version.
                set {
                    this[this.tableLogin.PasswordColumn] = value;
                }
            }
        }
    }
}

#pragma warning restore 1591
