/*
 * Reads file records from five older archive databases. The two listing methods use the shared
 * connection to merge the incoming or outgoing file tables of all five archives into one filtered,
 * numbered result. They return one page of it, and each row is tagged with the label of its source
 * database. pr_File_Get and pr_Block_Select take an id, a direction and a label of the kind those
 * listings produce, and pick a per-archive connection: incoming files by id range, outgoing files
 * by label. The archive number chosen by that lookup is kept in _idStorageLocation until
 * pr_File_Get copies it into its result. BuscaSolbelor looks up one incoming file by exact name.
 */
namespace SOLBELOR.DataLayer
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlClient;
    using System.Data.SqlTypes;
    using System.Globalization;
    using System.Text;
    using SOLBELOR.CommonLibrary;
    using SOLBELOR.DataLayer;


    /// <summary>
    /// Description of DatabaseOldSolbelor.
    /// </summary>
    public class DatabaseOldSolbelor
    {
        /// <summary>
        /// The shared connection string is used by both listing queries and BuscaSolbelor, which reach
        /// every archive by its database name. The five per-archive strings are used only for
        /// detail and block reads.
        /// </summary>
        private string _connectionStringOldSOLBELOR;
        private string _connectionStringOldSOLBELOR_SolbelorDB;
        private string _connectionStringOldSOLBELOR_SolbelorDB2;
        private string _connectionStringOldSOLBELOR_SolbelorDB3;
        private string _connectionStringOldSOLBELOR_SolbelorDB4;
        private string _connectionStringOldSOLBELOR_SolbelorDB5;
        /// <summary>
        /// Written by the two archive lookups and read back by pr_File_Get. It holds whatever the
        /// latest lookup on this instance chose. Values are 1 for SolbelorDB and 2 to 5 for SolbelorDB2 to
        /// SolbelorDB5, or -1 when nothing matched.
        /// </summary>
        private int _idStorageLocation;

        /// <summary>
        /// Built once, when the type is first used. Its constructor reads the six connection
        /// strings, and the fields are assigned only there.
        /// </summary>
        private static DatabaseOldSolbelor _singleton = new DatabaseOldSolbelor();

        ///<summary>
        /// Singleton instance of the db operator
        ///</summary>
        public static DatabaseOldSolbelor Singleton
        {
            get { return DatabaseOldSolbelor._singleton; }
        }

        /// <summary>
        /// Copies the six connection strings from the ReadConfig singleton. The constructor is
        /// public, so instances other than Singleton can exist, and each has its own
        /// _idStorageLocation.
        /// </summary>
        public DatabaseOldSolbelor()
        {
            _connectionStringOldSOLBELOR = SingletonGeneric<ReadConfig>.Singleton.DataBaseConnectionOldSOLBELOR;
            _connectionStringOldSOLBELOR_SolbelorDB = SingletonGeneric<ReadConfig>.Singleton.DataBaseConnectionOldSOLBELOR_SolbelorDB;
            _connectionStringOldSOLBELOR_SolbelorDB2 = SingletonGeneric<ReadConfig>.Singleton.DataBaseConnectionOldSOLBELOR_SolbelorDB2;
            _connectionStringOldSOLBELOR_SolbelorDB3 = SingletonGeneric<ReadConfig>.Singleton.DataBaseConnectionOldSOLBELOR_SolbelorDB3;
            _connectionStringOldSOLBELOR_SolbelorDB4 = SingletonGeneric<ReadConfig>.Singleton.DataBaseConnectionOldSOLBELOR_SolbelorDB4;
            _connectionStringOldSOLBELOR_SolbelorDB5 = SingletonGeneric<ReadConfig>.Singleton.DataBaseConnectionOldSOLBELOR_SolbelorDB5;
        }

        /// <summary>
        /// sets the command for large operations such as reading large data tables.
        /// </summary>
        /// <param name="cmd"></param>
        private void RegisterForLargeOperation(SqlCommand cmd)
        {
            // This is 600 seconds, ten minutes, instead of the ADO.NET default of 30 seconds. The
            // two listings, pr_File_Get and pr_Block_Select use it, but BuscaSolbelor does not.
            cmd.CommandTimeout = 600;
        }

        /// <summary>
        /// Returns one page of incoming files from all five archives as a DataTable named FileIn,
        /// or an empty table when pageNumber is zero or negative. The row window comes from skip
        /// and cantidadRegistros. Every returned row carries TotalRows, the number of rows that
        /// passed the filters.
        /// </summary>
        public DataTable usp_FileIn_Consult_Select(DateTime? dateBegin, DateTime? dateEnd, string fileName, string fileType, string inboxFrom, string inboxTo, int pageNumber, int cantidadRegistros, int skip)
        {
            DataTable FileIn = new DataTable("FileIn");

            //hacemos la conexion
            using (SqlConnection cnn = new SqlConnection(_connectionStringOldSOLBELOR))
            {
                // The connection is opened before the page check, so an early return still opens
                // it and then closes it through the using block.
                cnn.Open();

                //no hay pagina no hay datos que consultar
                if (pageNumber <= 0)
                    return FileIn;

                pageNumber--;//pagina cero es la inicial

                // RowNumber starts at 1, so the window is 1-based and inclusive. For example, skip
                // 20 and cantidadRegistros 10 give start 21 and end 30, which is ten rows. A
                // cantidadRegistros of zero makes end smaller than start, and the page comes back
                // empty.
                int start = skip + 1;
                int end = start + cantidadRegistros - 1;

                // Rows read from VANDB6 are labelled 'VANDB'. That label is what
                // OldSolbelorFileOutDataBaseId matches, so it must stay in step with the switch there.
                // The COLLATE clauses give the VANDB6 text columns one fixed collation before they
                // are combined and filtered. A null begin date becomes the earliest SQL datetime,
                // and a null end date becomes DateTime.MinValue through Convert.ToDateTime. Dates
                // are written month first with a 12-hour clock, e.g. 3/7/2021 02:05:09 PM. BETWEEN
                // includes both ends. The inner joins drop files whose sender or receiver id has
                // no Inbox row.
                var sb = new StringBuilder(@"With FI AS ( " +
												@"SELECT	DB, " +
													@"'N/D' AS Configuration, " +
													@"-1 AS IdStorageLocation, " +
													@"-1 AS IdStorageType, " +
													@"1 AS IdApplication, " +
													@"FileGuid AS IdFileHeader, " +
													@"FileInId AS FileInId, " +
													@"[Status] AS IdFileStatus, " +
													@"FileInId AS IdTransaction, " +
													@"-1 AS IdFileType, " +
													@"[FileName], " +
													@"CONVERT(INT, BlockSize) as FileSize, " +
													@"RegisteredDate, " +
													@"-1 AS IdFileExtension, " +
													@"'N/D' AS RequestType, " +
													@"-1 AS IdLogin, " +
													@"FromInboxId AS IdInboxFrom, " +
													@"ToInboxId AS IdInboxTo, " +
													@"ToInboxId as IdInbox, " +
													@"(CASE	Status " +
													@"WHEN 0 THEN 'Registrado' " +
													@"WHEN 1 THEN 'Incompleto' " +
													@"WHEN 2 THEN 'Enviando' " +
													@"WHEN 3 THEN 'Verificando' " +
													@"WHEN 4 THEN 'Completo' " +
													@"ELSE 'Desconocido'  " +
													@"END) as FileStatus, " +
													@"'Entrada' AS Extension, " +
													@"'N/D' AS FileExtension, " +
													@"'N/D' AS Cedula, " +
													@"ROW_NUMBER() OVER (ORDER BY FileInId) AS RowNumber, " +
													@"'True' as IsIn " +
												@"FROM (SELECT  " +
															@"'VANDB4' AS DB, FileInId, ToInboxId, FromInboxId, FileName, FileHash, RegisteredDate, BlockSize, BlockCount, BlockMax, FileSize, " +
															@"Status, LastTransmitDate, Path, FileGuid, " +
															@"LastStatusDate, i.Inbox AS ToInbox, i2.Inbox AS FromInbox " +
														@"FROM         VANDB4.dbo.FileIn fi WITH(NOLOCK) " +
															@"INNER JOIN VANDB4.dbo.Inbox i WITH(NOLOCK) ON i.InboxId = fi.ToInboxId " +
															@"INNER JOIN VANDB4.dbo.Inbox i2 WITH(NOLOCK) ON i2.InboxId = fi.FromInboxId " +
															@"UNION ALL " +
														@"SELECT   'VANDB3' AS DB, FileInId, ToInboxId, FromInboxId, FileName, FileHash, RegisteredDate, BlockSize, BlockCount, BlockMax, FileSize, " +
															@"Status, LastTransmitDate, Path, FileGuid, " +
															@"LastStatusDate, i.Inbox AS ToInbox, i2.Inbox AS FromInbox " +
														@"FROM          VANDB3.dbo.FileIn fi WITH(NOLOCK) " +
															@"INNER JOIN VANDB3.dbo.Inbox i WITH(NOLOCK) ON i.InboxId = fi.ToInboxId " +
															@"INNER JOIN VANDB3.dbo.Inbox i2 WITH(NOLOCK) ON i2.InboxId = fi.FromInboxId " +
															@"UNION ALL " +
														@"SELECT   'VANDB2' AS DB, FileInId, ToInboxId, FromInboxId, FileName, FileHash, RegisteredDate, BlockSize, BlockCount, BlockMax, FileSize, " +
															@"Status, LastTransmitDate, Path, FileGuid, " +
															@"LastStatusDate, i.Inbox AS ToInbox, i2.Inbox AS FromInbox " +
														@"FROM          VANDB2.dbo.FileIn fi WITH(NOLOCK) " +
															@"INNER JOIN VANDB2.dbo.Inbox i WITH(NOLOCK) ON i.InboxId = fi.ToInboxId " +
															@"INNER JOIN VANDB2.dbo.Inbox i2 WITH(NOLOCK) ON i2.InboxId = fi.FromInboxId " +
															@"UNION ALL " +
														@"SELECT   'VANDB5' AS DB, FileInId, ToInboxId, FromInboxId, FileName, FileHash, RegisteredDate, BlockSize, BlockCount, BlockMax, FileSize, " +
															@"Status, LastTransmitDate, Path, FileGuid, " +
															@"LastStatusDate, i.Inbox AS ToInbox, i2.Inbox AS FromInbox " +
														@"FROM          VANDB5.dbo.FileIn fi WITH(NOLOCK) " +
															@"INNER JOIN VANDB5.dbo.Inbox i WITH(NOLOCK) ON i.InboxId = fi.ToInboxId " +
															@"INNER JOIN VANDB5.dbo.Inbox i2 WITH(NOLOCK) ON i2.InboxId = fi.FromInboxId " +
															@"UNION ALL " +
														@"SELECT   'VANDB' AS DB, FileInId, ToInboxId, FromInboxId, FileName COLLATE Modern_Spanish_CI_AS, FileHash COLLATE Modern_Spanish_CI_AS, RegisteredDate, BlockSize, BlockCount, " +
															@"BlockMax, FileSize, Status, LastTransmitDate, Path COLLATE Modern_Spanish_CI_AS, FileGuid, LastStatusDate, i.Inbox COLLATE Modern_Spanish_CI_AS AS ToInbox, i2.Inbox COLLATE Modern_Spanish_CI_AS AS FromInbox " +
														@"FROM         VANDB6.dbo.FileIn fi WITH(NOLOCK) " +
															@"INNER JOIN VANDB6.dbo.Inbox i WITH(NOLOCK) ON i.InboxId = fi.ToInboxId " +
															@"INNER JOIN VANDB6.dbo.Inbox i2 WITH(NOLOCK) ON i2.InboxId = fi.FromInboxId " +
															@") " +
														@" DB " +
												
												@"WHERE RegisteredDate BETWEEN '" + (dateBegin ?? SqlDateTime.MinValue.Value).ToString("M/d/yyyy hh:mm:ss tt", CultureInfo.InvariantCulture) + @"' AND '" + Convert.ToDateTime(dateEnd).ToString("M/d/yyyy hh:mm:ss tt", CultureInfo.InvariantCulture) + @"'");

                // Each filter's text is added here, and its value is bound as a parameter further
                // down under the same condition, so the two checks must stay matched. If a filter
                // is added here without its parameter, the command fails. The fileType test
                // matches names that end in a dot plus that text: 'xml' matches a.xml but not
                // a.xml.bak.
                if (!string.IsNullOrEmpty(fileName)) sb.Append(" AND FileName LIKE '%' + @FileName + '%'");
                if (!string.IsNullOrEmpty(fileType)) sb.Append(" AND FileName LIKE '%.' + @FileType");
                // The inbox filters compare the inbox names joined in the subquery, not the
                // numeric ids, and they need an exact match.
                if (!string.IsNullOrEmpty(inboxTo)) sb.Append(" AND DB.ToInbox = @InboxTo");
                if (!string.IsNullOrEmpty(inboxFrom)) sb.Append(" AND DB.FromInbox = @InboxFrom");

                //Paginado ROWS
                sb.Append(@" ) " +
							@"SELECT *, (SELECT MAX(RowNumber) FROM FI) AS 'TotalRows' " + 
							@" FROM FI " +
							@" WHERE RowNumber >= " + start + " AND RowNumber <= " + end + @" ORDER BY RegisteredDate ASC");

                // The outer SELECT appended above numbers rows in FileInId order but returns the
                // window sorted by RegisteredDate, so rows within a page are reordered by date.
                // ROW_NUMBER runs after the WHERE filters, so MAX(RowNumber) equals the filtered
                // row count: 137 matches give TotalRows 137 on every page. With no matches the
                // table has no rows, so there is no TotalRows to read.
                SqlCommand cmd = new SqlCommand(sb.ToString(), cnn);
                RegisterForLargeOperation(cmd);

                if (!string.IsNullOrEmpty(fileName)) cmd.Parameters.AddWithValue("@FileName", fileName);
                if (!string.IsNullOrEmpty(fileType)) cmd.Parameters.AddWithValue("@FileType", fileType);
                if (!string.IsNullOrEmpty(inboxTo)) cmd.Parameters.AddWithValue("@InboxTo", inboxTo);
                if (!string.IsNullOrEmpty(inboxFrom)) cmd.Parameters.AddWithValue("@InboxFrom", inboxFrom);

                var da = new SqlDataAdapter(cmd);
                // Fill creates the columns from the result set, so the table's schema follows the
                // SELECT list, including RowNumber and TotalRows.
                da.Fill(FileIn);
            }

            return FileIn;
        }

        /// <summary>
        /// Uses the same paging, filters, date handling and result shape as
        /// usp_FileIn_Consult_Select, but over the outgoing tables and into a table named FileOut.
        /// Columns keep the incoming names, so FileOutId is returned as FileInId and IsIn is
        /// 'False', and both listings can be read the same way.
        /// </summary>
        public DataTable usp_FileOut_Consult_Select(DateTime? dateBegin, DateTime? dateEnd, string fileName, string fileType, string inboxFrom, string inboxTo, int pageNumber, int cantidadRegistros, int skip)
        {
            DataTable FileOut = new DataTable("FileOut");

            //hacemos la conexion
            using (SqlConnection cnn = new SqlConnection(_connectionStringOldSOLBELOR))
            {
                cnn.Open();

                //no hay pagina no hay datos que consultar
                if (pageNumber <= 0)
                    return FileOut;

                pageNumber--;//pagina cero es la inicial

                int start = skip + 1;
                int end = start + cantidadRegistros - 1;

                // Outgoing rows have no blocks, so each subquery fills BlockSize with FileSize,
                // BlockCount with 1 and BlockMax with 0. The result's FileSize comes from
                // FileSize, not BlockSize. Status has only two named values here: 0 is 'Completo'
                // and 1 is 'PendienteDescarga'. VANDB6 rows are again labelled 'VANDB', with
                // COLLATE on their text columns.
                var sb = new StringBuilder(@"With FO AS ( " +
												@"SELECT Distinct DB, " +
													@"'N/D' AS Configuration, " +
													@"-1 AS IdStorageLocation, " +
													@"-1 AS IdStorageType, " +
													@"1 AS IdApplication, " +
													@"FileGuid AS IdFileHeader, " +
													@"FileOutId AS FileInId, " +
													@"[Status] AS IdFileStatus, " +
													@"FileOutId AS IdTransaction, " +
													@"CONVERT(INT, FileSize) as FileSize, " +
													@"-1 AS IdFileType, " +
													@"[FileName], " +
													@"RegisteredDate, " +
													@"-1 AS IdFileExtension, " +
													@"'N/D' AS RequestType, " +
													@"-1 AS IdLogin, " +
													@"FromInboxId AS IdInboxFrom, " +
													@"ToInboxId AS IdInboxTo, " +
													@"ToInboxId as IdInbox, " +
													@"(CASE	Status " +
													@"WHEN 0 THEN 'Completo' " +
													@"WHEN 1 THEN 'PendienteDescarga' " +
													@"ELSE 'Desconocido'  " +
													@"END) as FileStatus, " +
													@"'Salida' AS Extension, " +
													@"'N/D' AS FileExtension, " +
													@"'N/D' AS Cedula, " +
													@"ROW_NUMBER() OVER (ORDER BY FileOutId) AS RowNumber, " +
													@"'False' as IsIn " +
												@"FROM ( " +
												                @"SELECT  " +
															@"'VANDB4' AS DB, FileOutId, ToInboxId, FromInboxId, FileName, FileHash, RegisteredDate, FileSize AS BlockSize, 1 AS BlockCount, 0 AS BlockMax, FileSize, " +
															@"Status, LastRequestDate, Path, FileGuid, " +
															@"LastStatusDate, i.Inbox AS ToInbox, i2.Inbox AS FromInbox " +
														@"FROM          VANDB4.dbo.FileOut fo WITH(NOLOCK) " +
															@"INNER JOIN VANDB4.dbo.Inbox i WITH(NOLOCK) ON i.InboxId = fo.ToInboxId " +
															@"INNER JOIN VANDB4.dbo.Inbox i2 WITH(NOLOCK) ON i2.InboxId = fo.FromInboxId " +
															@"UNION ALL " +
														@"SELECT  'VANDB3' AS DB, FileOutId, ToInboxId, FromInboxId, FileName, FileHash, RegisteredDate, FileSize AS BlockSize, 1 AS BlockCount, 0 AS BlockMax, FileSize, " +
														    @"Status, LastRequestDate, Path, FileGuid, " +
															@"LastStatusDate, i.Inbox AS ToInbox, i2.Inbox AS FromInbox " +
														@"FROM          VANDB3.dbo.FileOut fo WITH(NOLOCK) " +
															@"INNER JOIN VANDB3.dbo.Inbox i WITH(NOLOCK) ON i.InboxId = fo.ToInboxId " +
															@"INNER JOIN VANDB3.dbo.Inbox i2 WITH(NOLOCK) ON i2.InboxId = fo.FromInboxId " +
															@"UNION ALL " +
														@"SELECT  'VANDB2' AS DB, FileOutId, ToInboxId, FromInboxId, FileName, FileHash, RegisteredDate, FileSize AS BlockSize, 1 AS BlockCount, 0 AS BlockMax, FileSize, " +
														    @"Status, LastRequestDate, Path, FileGuid, " +
															@"LastStatusDate, i.Inbox AS ToInbox, i2.Inbox AS FromInbox " +
														@"FROM          VANDB2.dbo.FileOut fo WITH(NOLOCK) " +
															@"INNER JOIN VANDB2.dbo.Inbox i WITH(NOLOCK) ON i.InboxId = fo.ToInboxId " +
															@"INNER JOIN VANDB2.dbo.Inbox i2 WITH(NOLOCK) ON i2.InboxId = fo.FromInboxId " +
															@"UNION ALL " +
														@"SELECT  'VANDB5' AS DB, FileOutId, ToInboxId, FromInboxId, FileName, FileHash, RegisteredDate, FileSize AS BlockSize, 1 AS BlockCount, 0 AS BlockMax, FileSize, " +
														    @"Status, LastRequestDate, Path, FileGuid, " +
															@"LastStatusDate, i.Inbox AS ToInbox, i2.Inbox AS FromInbox " +
														@"FROM          VANDB5.dbo.FileOut fo WITH(NOLOCK) " +
															@"INNER JOIN VANDB5.dbo.Inbox i WITH(NOLOCK) ON i.InboxId = fo.ToInboxId " +
															@"INNER JOIN VANDB5.dbo.Inbox i2 WITH(NOLOCK) ON i2.InboxId = fo.FromInboxId " +
															@"UNION ALL " +
														@"SELECT   'VANDB' AS DB, FileOutId, ToInboxId, FromInboxId, FileName COLLATE Modern_Spanish_CI_AS, FileHash COLLATE Modern_Spanish_CI_AS, RegisteredDate, FileSize AS BlockSize, 1 AS BlockCount, " +
															@"0 AS BlockMax, FileSize, Status, LastRequestDate, Path COLLATE Modern_Spanish_CI_AS, FileGuid, LastStatusDate, i.Inbox COLLATE Modern_Spanish_CI_AS AS ToInbox, i2.Inbox COLLATE Modern_Spanish_CI_AS AS FromInbox " +
														@"FROM         VANDB6.dbo.FileOut fo WITH(NOLOCK) " +
															@"INNER JOIN VANDB6.dbo.Inbox i WITH(NOLOCK) ON i.InboxId = fo.ToInboxId " +
															@"INNER JOIN VANDB6.dbo.Inbox i2 WITH(NOLOCK) ON i2.InboxId = fo.FromInboxId " +
															@") " +
												@" DB " +
                                                @"WHERE RegisteredDate BETWEEN '" + (dateBegin ?? SqlDateTime.MinValue.Value).ToString("M/d/yyyy hh:mm:ss tt", CultureInfo.InvariantCulture) + @"' AND '" + Convert.ToDateTime(dateEnd).ToString("M/d/yyyy hh:mm:ss tt", CultureInfo.InvariantCulture) + @"'");

                if (!string.IsNullOrEmpty(fileName)) sb.Append(" AND FileName LIKE '%' + @FileName + '%'");
                if (!string.IsNullOrEmpty(fileType)) sb.Append(" AND FileName LIKE '%.' + @FileType");
                if (!string.IsNullOrEmpty(inboxTo)) sb.Append(" AND DB.ToInbox = @InboxTo");
                if (!string.IsNullOrEmpty(inboxFrom)) sb.Append(" AND DB.FromInbox = @InboxFrom");

                //Paginado ROWS
                sb.Append(@" ) " +
                            @"SELECT *, (SELECT MAX(RowNumber) FROM FO) AS 'TotalRows' " +
							@" FROM FO " +
							@" WHERE RowNumber >= " + start + " AND RowNumber <= " + end + " ORDER BY RegisteredDate ASC");

                // As in the incoming listing, rows are numbered by FileOutId, the page is ordered
                // by RegisteredDate, and TotalRows is the filtered row count.
                SqlCommand cmd = new SqlCommand(sb.ToString(), cnn);
                RegisterForLargeOperation(cmd);

                if (!string.IsNullOrEmpty(fileName)) cmd.Parameters.AddWithValue("@FileName", fileName);
                if (!string.IsNullOrEmpty(fileType)) cmd.Parameters.AddWithValue("@FileType", fileType);
                if (!string.IsNullOrEmpty(inboxTo)) cmd.Parameters.AddWithValue("@InboxTo", inboxTo);
                if (!string.IsNullOrEmpty(inboxFrom)) cmd.Parameters.AddWithValue("@InboxFrom", inboxFrom);

                var da = new SqlDataAdapter(cmd);
                da.Fill(FileOut);
            }

            return FileOut;
        }

        /// <summary>
        /// Reads one file's header from the archive that holds it and returns it as a
        /// TableFileInVO, or null when the procedure returns no row. For incoming files the archive
        /// is chosen from fileInId and db is not read. For outgoing files it is chosen from db
        /// alone, and fileInId only goes to the procedure.
        /// </summary>
        public TableFileInVO pr_File_Get(int fileInId, bool isIn, string db)
        {
            string CString;
            if (isIn)
            {
                CString = OldSolbelorFileInDataBaseId(fileInId);
            }
            else
            {
                // If db matches no label, the connection string is null, and Open then throws
                // before any procedure runs.
                CString = OldSolbelorFileOutDataBaseId(db);
            }

            //hacemos la conexion
            using (SqlConnection cnn = new SqlConnection(CString))
            {
                cnn.Open();

                // Each direction calls a procedure of the same name in whichever archive was
                // chosen, and each uses its own parameter name.
                string sp = isIn ? "pr_FileIn_Get" : "pr_FileOut_Get";

                SqlCommand cmd = new SqlCommand(sp, cnn);
                RegisterForLargeOperation(cmd);

                cmd.CommandType = CommandType.StoredProcedure;
                var param = isIn ? "@FileInId" : "@FileOutId";
                cmd.Parameters.AddWithValue(param, fileInId);

                SqlDataReader da = cmd.ExecuteReader();

                // Only the first row is read. The reader is closed along with the connection when
                // the using block ends.
                if (da.Read())
                {
                    // The two procedures return columns in different orders, so each field picks
                    // its ordinal by direction. Incoming rows use ordinals 0 to 13 and skip 7.
                    // Outgoing rows start with FileGuid at 0 and end with Status at 10, and have
                    // no block count or maximum, so those become 0. FileSize reads the same
                    // ordinal as BlockSize in both shapes.
                    TableFileInVO fileIn = new TableFileInVO();
                    fileIn.BlockCount = isIn ? da.GetInt32(0) : 0;
                    fileIn.BlockMax = isIn ? da.GetInt32(1) : 0;
                    fileIn.BlockSize = isIn ? da.GetInt32(2) : da.GetInt32(4);
                    fileIn.FileGuid = isIn ? da.GetGuid(3) : da.GetGuid(0);
                    fileIn.FileHash = isIn ? da.GetString(4) : da.GetString(1);
                    fileIn.FileInId = isIn ? da.GetInt32(5) : da.GetInt32(2);
                    fileIn.FileName = isIn ? da.GetString(6) : da.GetString(3);
                    fileIn.FileSize = isIn ? da.GetInt32(2) : da.GetInt32(4);
                    fileIn.ToInboxId = isIn ? da.GetInt32(8) : da.GetInt32(5);
                    fileIn.FromInboxId = isIn ? da.GetInt32(9) : da.GetInt32(6);
                    fileIn.LastTransmitDate = isIn ? da.GetDateTime(10) : da.GetDateTime(7);
                    fileIn.Path = isIn ? da.GetString(11) : da.GetString(8);
                    fileIn.RegisteredDate = isIn ? da.GetDateTime(12) : da.GetDateTime(9);
                    fileIn.Status = isIn ? da.GetInt32(13) : da.GetInt32(10);
                    // Takes the archive number set by the lookup at the start of this call; for
                    // example, an incoming id of 50000000 gives 4.
                    fileIn.IdStorageLocation = _idStorageLocation;
                    return fileIn;
                }

                return null;
            }
        }

        /// <summary>
        /// Returns the blocks of one file as TableBlockVO items in an ArrayList, or an empty list
        /// when the query finds none. Incoming files use the pr_Block_Select procedure of the
        /// archive picked by id. Outgoing files run an inline query on the FileOut table of the
        /// archive picked by db.
        /// </summary>
        public ArrayList pr_Block_Select(int FileId, bool isIn, string db)
        {
            ArrayList blockArray = new ArrayList();

            // The outgoing query lists its columns so they land on the same eight ordinals the
            // procedure's rows are read from. The whole FileData becomes the block data, and
            // FileOutId serves as both block id and file id. BlockSequence is fixed at 1, so an
            // outgoing file always comes back as a single block. FileId is an int, so the text
            // placed in the query is only digits and an optional minus sign.
            string sp = isIn ? "pr_Block_Select" : "SELECT FileData, RegisteredDate, FileGuid, FileHash, FileOutId, 1 AS BlockSequence, FileSize, FileOutId FROM FileOut WHERE FileOutId = '" + FileId.ToString() + "'";

            string CString;

            if (isIn)
            {
                CString = OldSolbelorFileInDataBaseId(FileId);
            }
            else
            {
                CString = OldSolbelorFileOutDataBaseId(db);
            }

            //hacemos la conexion
            using (SqlConnection cnn = new SqlConnection(CString))
            {
                cnn.Open();

                SqlCommand cmd = new SqlCommand(sp, cnn);
                RegisterForLargeOperation(cmd);

                // Only the procedure takes a parameter; the outgoing query already contains the id
                // and runs as plain text.
                if (isIn)
                {
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@FileInId", FileId);
                }

                SqlDataReader reader = cmd.ExecuteReader();

                // Rows are added in the order the reader returns them; nothing here sorts them by
                // BlockSequence.
                while (reader.Read())
                {
                    TableBlockVO blockVO = new TableBlockVO();
                    blockVO.BlockData = reader.GetString(0);
                    blockVO.BlockDate = reader.GetDateTime(1);
                    blockVO.BlockGuid = reader.GetGuid(2);
                    blockVO.BlockHash = reader.GetString(3);
                    blockVO.BlockId = reader.GetInt32(4);
                    blockVO.BlockSequence = reader.GetInt32(5);
                    blockVO.BlockSize = reader.GetInt32(6);
                    blockVO.FileId = reader.GetInt32(7);

                    blockArray.Add(blockVO);
                }
            }

            return blockArray;
        }

        /// <summary>
        /// Maps an incoming file id to its archive and sets _idStorageLocation as a side effect.
        /// Ids up to 15760229, including zero and negatives, go to SolbelorDB2. Ids from 70626342 up go
        /// to SolbelorDB.
        /// </summary>
        private string OldSolbelorFileInDataBaseId(int FileId)
        {
            // Every int falls into one of the branches below, so this method never returns null
            // and never leaves _idStorageLocation at -1.
            string ConString = null;
            _idStorageLocation = -1;

            // Ranges are inclusive and tested from top to bottom. For example, 20000000 is above
            // 15760229 and within 15760230 to 44129492, so it resolves to SolbelorDB3 and 3.
            if (FileId <= 15760229)
            {
                ConString = _connectionStringOldSOLBELOR_SolbelorDB2;
                _idStorageLocation = 2;
            }
            else if (FileId >= 15760230 & FileId <= 44129492)
            {
                ConString = _connectionStringOldSOLBELOR_SolbelorDB3;
                _idStorageLocation = 3;
            }
            else if (FileId >= 44129493 & FileId <= 58662240)
            {
                ConString = _connectionStringOldSOLBELOR_SolbelorDB4;
                _idStorageLocation = 4;
            }
            else if (FileId >= 58662239 & FileId <= 70626341)
            {
                // This range starts at 58662239, but the SolbelorDB4 branch is tested first, so
                // 58662239 and 58662240 resolve to SolbelorDB4.
                ConString = _connectionStringOldSOLBELOR_SolbelorDB5;
                _idStorageLocation = 5;
            }
            else if (FileId >= 70626342)
            {
                ConString = _connectionStringOldSOLBELOR_SolbelorDB;
                _idStorageLocation = 1;
            }

            return ConString;
        }

        /// <summary>
        /// Maps a database label from the listings to its archive connection and sets
        /// _idStorageLocation to match. The match is exact and case-sensitive. Any other label,
        /// including null, returns null and leaves _idStorageLocation at -1.
        /// </summary>
        private string OldSolbelorFileOutDataBaseId(string db)
        {
            string ConString = null;
            _idStorageLocation = -1;

            switch (db)
            {
                // 'VANDB' is the label the listings give to rows read from VANDB6, and it resolves
                // to SolbelorDB, archive 1.
                case "VANDB":
                    ConString = _connectionStringOldSOLBELOR_SolbelorDB;
                    _idStorageLocation = 1;
                    break;
                case "VANDB2":
                    ConString = _connectionStringOldSOLBELOR_SolbelorDB2;
                    _idStorageLocation = 2;
                    break;
                case "VANDB3":
                    ConString = _connectionStringOldSOLBELOR_SolbelorDB3;
                    _idStorageLocation = 3;
                    break;
                case "VANDB4":
                    ConString = _connectionStringOldSOLBELOR_SolbelorDB4;
                    _idStorageLocation = 4;
                    break;
                case "VANDB5":
                    ConString = _connectionStringOldSOLBELOR_SolbelorDB5;
                    _idStorageLocation = 5;
                    break;
            }
            return ConString;
        }

        /// <summary>
        /// Looks up one incoming file by exact name in FILEIN_ALL through the shared connection. It
        /// returns four strings in order: id, name, registered date and availability. When nothing
        /// matches, the list is empty.
        /// </summary>
        public List<string> BuscaSolbelor(string archivo)
        {
            List<string> Valores = new List<string>();
            //hacemos la conexion
            using (SqlConnection cnn = new SqlConnection(_connectionStringOldSOLBELOR))
            {
                cnn.Open();

                // The query uses TOP 1 with no ORDER BY, so when several rows share the name, the
                // server decides which one comes back.
                string sp = "SELECT TOP 1 fileinid, filename, RegisteredDate, Status from FILEIN_ALL WHERE FileName = @FileName";

                SqlCommand cmd = new SqlCommand(sp, cnn);
                // A null name is sent as DBNull. An equality test against NULL matches no row
                // under the default ANSI_NULLS setting, so the list comes back empty.
                cmd.Parameters.AddWithValue("@FileName", (object)archivo ?? DBNull.Value);

                SqlDataReader reader = cmd.ExecuteReader();

                // HasRows is checked first, so Read is called only when a row exists and its
                // result need not be tested.
                if (reader.HasRows)
                {
                    reader.Read();

                    Valores.Add(reader.GetInt32(0).ToString());
                    Valores.Add(reader.GetString(1));
                    Valores.Add(reader.GetSqlDateTime(2).ToString());
                    // Status 4 is the value the incoming listing labels 'Completo'. Any other
                    // status, including 0 to 3, is reported as 'No Disponible'.
                    if (reader.GetInt32(3) == 4)
                        Valores.Add("Disponible");
                    else
                        Valores.Add("No Disponible");
                }
            }
            return Valores;
        }
    }
}
