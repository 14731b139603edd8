-- The client's local database (DAAccessConfig): its tables, the saved queries DAAccessConfig runs
-- and the rows of the lookup lists. The database is created from this script where appSettings
-- BaseDatosAccess (its Data Source) points, on first use.
--
-- Saved queries are rows of SavedQuery: Name, Parameters (the query's parameter names, comma
-- separated, in binding order: callers bind by position, as with OLE DB) and Sql (the statement,
-- which names the parameters with @). CDate(text) turns a date written as text in the current
-- culture into a stored date.
--
-- How the rows hang together: a login (Login) has a current login configuration (Login.LastLoginCfg,
-- set by usp_Login_UpdateIdConfiguration; LoginConfiguration lists a login's configurations). Its
-- application comes from ApplicationConfiguration of that configuration; a login with no such row is
-- not listed. Its inboxes are LoginInbox rows, its file extensions LoginFileExtension rows (each
-- extension belongs to a module through FileExtensionConfiguration), its proxy settings the
-- UserParameter row keyed by its IdLogin (the callers pass the IdLogin as IdLoginConfig).

CREATE TABLE SavedQuery (Name TEXT PRIMARY KEY COLLATE NOCASE, Parameters TEXT NOT NULL, Sql TEXT NOT NULL);

CREATE TABLE Application (IdApplication INT PRIMARY KEY, Application TEXT, Alias TEXT, Active BOOLEAN NOT NULL);
CREATE TABLE Login (IdLogin INT PRIMARY KEY, Login TEXT, Name TEXT, LastName TEXT, Password TEXT, PasswordHashed TEXT,
  SerialNumber TEXT, ValidUntil DATETIME, Active BOOLEAN NOT NULL, LastLogin BOOLEAN NOT NULL, SendSpeed INT, ReceivedSpeed INT,
  Root TEXT, IdConnectionType INT, IdWebService INT, IdConnectionMode INT, IdOperationSolbelor INT, IsRevoked BOOLEAN NOT NULL,
  WebServicePath TEXT, LastUpdateConfig DATETIME, IdPercentageSendSpeed INT, IdPercentageReceivedSpeed INT,
  UseProxy BOOLEAN NOT NULL DEFAULT 0, LastLoginCfg INT NOT NULL DEFAULT 0);
CREATE TABLE LoginConfiguration (IdLoginConfig INT, IdLogin INT, Active BOOLEAN NOT NULL, PRIMARY KEY (IdLoginConfig, IdLogin));
CREATE TABLE ApplicationConfiguration (IdLoginConfig INT, IdApplication INT, Active BOOLEAN NOT NULL, PRIMARY KEY (IdLoginConfig, IdApplication));
CREATE TABLE Inbox (IdInbox INT PRIMARY KEY, Inbox TEXT, [Key] TEXT, Vector TEXT, Active BOOLEAN NOT NULL);
CREATE TABLE InboxConfiguration (IdLoginConfig INT, IdInbox INT, IsLastConfig BOOLEAN NOT NULL, Active BOOLEAN NOT NULL, PRIMARY KEY (IdLoginConfig, IdInbox));
CREATE TABLE LoginInbox (IdLogin INT, IdInbox INT, Active BOOLEAN NOT NULL, IsLastInbox BOOLEAN NOT NULL, PRIMARY KEY (IdLogin, IdInbox));
CREATE TABLE Module (IdModule INT PRIMARY KEY, Module TEXT NOT NULL, Alias TEXT NOT NULL, Description TEXT, Active BOOLEAN NOT NULL);
CREATE TABLE ModuleConfiguration (IdLoginConfig INT, IdModule INT, Active BOOLEAN NOT NULL, PRIMARY KEY (IdLoginConfig, IdModule));
CREATE TABLE FileExtension (IdFileExtension INT PRIMARY KEY, IdApplication INT, FileExtension TEXT, PathXsd TEXT, Description TEXT,
  Active BOOLEAN NOT NULL, SpecialCharacter TEXT, MaxFileSize INT, InExtension BOOLEAN NOT NULL, IsLongName BOOLEAN NOT NULL);
CREATE TABLE FileExtensionConfiguration (IdModule INT, IdFileExtension INT, Active BOOLEAN NOT NULL, PRIMARY KEY (IdModule, IdFileExtension));
CREATE TABLE LoginFileExtension (IdLogin INT, IdFileExtension INT, Active BOOLEAN NOT NULL, PRIMARY KEY (IdLogin, IdFileExtension));
CREATE TABLE Validator (IdValidator INT PRIMARY KEY, Validator TEXT, Description TEXT, Active BOOLEAN NOT NULL);
CREATE TABLE FileExtensionValidator (IdFileExtension INT, IdValidator INT, PRIMARY KEY (IdFileExtension, IdValidator));
CREATE TABLE ModuleFileExtensionValidator (IdModule INT, IdFileExtension INT, IdValidator INT, PRIMARY KEY (IdModule, IdFileExtension, IdValidator));
CREATE TABLE Parameter (IdParameter INT PRIMARY KEY, Parameter TEXT NOT NULL, Value TEXT, Description TEXT, IsDefault INT, Active BOOLEAN NOT NULL);
CREATE TABLE ModuleParameter (IdParameter INT, IdModule INT, Value TEXT NOT NULL, Active BOOLEAN NOT NULL, Manual BOOLEAN NOT NULL DEFAULT 0, PRIMARY KEY (IdParameter, IdModule));
CREATE TABLE WebService (IdWebService INT PRIMARY KEY, WebService TEXT NOT NULL, Active BOOLEAN NOT NULL);
CREATE TABLE WebServiceConfiguration (IdLoginConfig INT, IdWebService INT, PRIMARY KEY (IdLoginConfig, IdWebService));
CREATE TABLE Connection (IdConnection INT PRIMARY KEY, ConnectionType TEXT);
CREATE TABLE ConnectionConfiguration (IdLoginConfig INT PRIMARY KEY, IdConnection INT);
CREATE TABLE Autentication (IdAutentication INT PRIMARY KEY, Autentication TEXT);
CREATE TABLE UserParameter (IdLoginConfig INT PRIMARY KEY, HTTPProxy TEXT NOT NULL, Port INT, Autentication TEXT NOT NULL,
  Domain TEXT NOT NULL, [User] TEXT NOT NULL, Password TEXT NOT NULL);
CREATE TABLE Skin (Skin TEXT PRIMARY KEY, IdLoginConfig INT, FileData BLOB, [Default] BOOLEAN NOT NULL, RegisteredDate DATETIME);
CREATE TABLE Message (IdMessage INTEGER PRIMARY KEY, IdInbox INT, IdLogin INT, [Message] TEXT, ValidFrom DATETIME, ValidUntil DATETIME);
CREATE TABLE ConfigControl (IdLogin INT, LastUpdateConfig DATETIME);
CREATE TABLE OperationSolbelor (IdOperationSolbelor INT PRIMARY KEY, Operation TEXT NOT NULL);
CREATE TABLE OperationSolbelorConfiguration (IdLoginConfig INT PRIMARY KEY, IdOperationSolbelor INT);
CREATE TABLE ConnectionMode (IdConnectionMode INT PRIMARY KEY, ConnectionMode TEXT NOT NULL);
CREATE TABLE ConnectionType (IdConnectionType INT PRIMARY KEY, ConnectionType TEXT NOT NULL);
CREATE TABLE PercentageSpeed (IdPercentageSpeed INT PRIMARY KEY, PercentageSpeed INT NOT NULL);
CREATE TABLE LoginSendSpeedPercent (IdLogin INT PRIMARY KEY, IdSendSpeedPercent INT);
CREATE TABLE LoginDownLoadSpeedPercent (IdLogin INT PRIMARY KEY, IdLoginDownLoadSpeedPercent INT);

-- Lookup lists. The settings screen stores a list's position as its id, so ids count from 0.
-- The web service: the stand-in server on this machine (stubs/Server, Address http://127.0.0.1:8731/).
INSERT INTO WebService VALUES (1, 'http://127.0.0.1:8731/SOLBELOR/SolbelorExternalInterface.svc', 1);
INSERT INTO ConnectionMode VALUES (0, 'En línea'), (1, 'Alterna');
INSERT INTO OperationSolbelor VALUES (0, 'Enviar y descargar'), (1, 'Solo enviar'), (2, 'Solo descargar');
INSERT INTO ConnectionType VALUES (0, 'Módem 56 Kbps'), (1, 'RDSI 128 Kbps'), (2, 'ADSL 512 Kbps'), (3, 'ADSL 1 Mbps'), (4, 'ADSL 2 Mbps'), (5, 'Fibra 10 Mbps');
INSERT INTO PercentageSpeed VALUES (0, 10), (1, 20), (2, 30), (3, 50), (4, 75), (5, 100);

-- Application
INSERT INTO SavedQuery VALUES ('usp_Application_GetAll', '', 'SELECT IdApplication, Application, Alias, Active FROM Application ORDER BY Alias');
INSERT INTO SavedQuery VALUES ('usp_Application_Select', 'IdApplication', 'SELECT * FROM Application WHERE IdApplication = @IdApplication');
INSERT INTO SavedQuery VALUES ('usp_Application_SelectAll', 'IdLoginConfig', 'SELECT a.* FROM Application a INNER JOIN ApplicationConfiguration ac ON ac.IdApplication = a.IdApplication WHERE ac.IdLoginConfig = @IdLoginConfig');
INSERT INTO SavedQuery VALUES ('usp_Application_Insert', 'IdApplication,Application,Alias,Active', 'INSERT INTO Application (IdApplication, Application, Alias, Active) VALUES (@IdApplication, @Application, @Alias, @Active)');
INSERT INTO SavedQuery VALUES ('usp_Application_Update', 'IdApplication,Application,Alias,Active', 'UPDATE Application SET Application = @Application, Alias = @Alias, Active = @Active WHERE IdApplication = @IdApplication');
INSERT INTO SavedQuery VALUES ('usp_ApplicationConfig_SelectByIds', 'IdConfiguration,IdApplication', 'SELECT * FROM ApplicationConfiguration WHERE IdLoginConfig = @IdConfiguration AND IdApplication = @IdApplication');
INSERT INTO SavedQuery VALUES ('usp_ApplicationConfig_Update', 'IdApplication,IdLoginConfig', 'UPDATE ApplicationConfiguration SET IdApplication = @IdApplication WHERE IdLoginConfig = @IdLoginConfig');
INSERT INTO SavedQuery VALUES ('usp_ApplicationConfiguration_Insert', 'IdLoginConfig,IdApplication,Active', 'INSERT INTO ApplicationConfiguration (IdLoginConfig, IdApplication, Active) VALUES (@IdLoginConfig, @IdApplication, @Active)');
INSERT INTO SavedQuery VALUES ('usp_ApplicationConfiguration_Update', 'Active,IdLoginConfig,IdApplication', 'UPDATE ApplicationConfiguration SET Active = @Active WHERE IdLoginConfig = @IdLoginConfig AND IdApplication = @IdApplication');

-- Login
INSERT INTO SavedQuery VALUES ('usp_Login_SelectAll', '', 'SELECT l.IdLogin, l.Login, l.Name, l.LastName, l.Password, l.PasswordHashed, l.SerialNumber, l.ValidUntil, l.Active, l.LastLogin, l.SendSpeed, l.ReceivedSpeed, l.Root, l.IdConnectionType, l.IdWebService, l.IdConnectionMode, l.IdOperationSolbelor, l.IsRevoked, l.WebServicePath, l.LastUpdateConfig, l.IdPercentageSendSpeed, l.IdPercentageReceivedSpeed, l.UseProxy, l.LastLoginCfg AS IdConfiguration, a.IdApplication, a.Application, a.Alias FROM Login l INNER JOIN ApplicationConfiguration ac ON ac.IdLoginConfig = l.LastLoginCfg INNER JOIN Application a ON a.IdApplication = ac.IdApplication ORDER BY l.Login');
INSERT INTO SavedQuery VALUES ('usp_LoginApplication_Select', 'Login,Application', 'SELECT l.*, a.IdApplication, a.Application, a.Alias FROM Login l INNER JOIN ApplicationConfiguration ac ON ac.IdLoginConfig = l.LastLoginCfg INNER JOIN Application a ON a.IdApplication = ac.IdApplication WHERE l.Login = @Login AND (a.Alias = @Application OR a.Application = @Application)');
INSERT INTO SavedQuery VALUES ('usp_LoginById_Select', 'IdLogin', 'SELECT * FROM Login WHERE IdLogin = @IdLogin');
INSERT INTO SavedQuery VALUES ('usp_Login_SelectLastLogin', '', 'SELECT * FROM Login WHERE LastLogin');
INSERT INTO SavedQuery VALUES ('usp_Login_SelectIsRevoke', 'pIdLogin', 'SELECT IdLogin, IsRevoked FROM Login WHERE IdLogin = @pIdLogin');
INSERT INTO SavedQuery VALUES ('usp_Login_SelectByUserAndPasswd', 'Login,Password', 'SELECT * FROM Login WHERE Login = @Login AND Password = @Password');
INSERT INTO SavedQuery VALUES ('usp_Login_Select_byPassHashedUser', 'Login,PasswordHashed', 'SELECT * FROM Login WHERE Login = @Login AND PasswordHashed = @PasswordHashed');
INSERT INTO SavedQuery VALUES ('usp_Login_Insert', 'IdLogin,Login,Name,LastName,Password,PasswordHashed,SerialNumber,ValidUntil,Active,LastLogin,SendSpeed,ReceivedSpeed,Root,IdConnectionType,IdWebService,IdConnectionMode,IdOperationSolbelor,IsRevoked,WebServicePath,LastUpdateConfig,IdPercentageSendSpeed,IdPercentageReceivedSpeed', 'INSERT INTO Login (IdLogin, Login, Name, LastName, Password, PasswordHashed, SerialNumber, ValidUntil, Active, LastLogin, SendSpeed, ReceivedSpeed, Root, IdConnectionType, IdWebService, IdConnectionMode, IdOperationSolbelor, IsRevoked, WebServicePath, LastUpdateConfig, IdPercentageSendSpeed, IdPercentageReceivedSpeed) VALUES (@IdLogin, @Login, @Name, @LastName, @Password, @PasswordHashed, @SerialNumber, @ValidUntil, @Active, @LastLogin, @SendSpeed, @ReceivedSpeed, @Root, @IdConnectionType, @IdWebService, @IdConnectionMode, @IdOperationSolbelor, @IsRevoked, @WebServicePath, @LastUpdateConfig, @IdPercentageSendSpeed, @IdPercentageReceivedSpeed)');
INSERT INTO SavedQuery VALUES ('usp_Login_Update', 'IdLogin,Login,Name,LastName,Password,PasswordHashed,SerialNumber,ValidUntil,LastLogin,SendSpeed,ReceivedSpeed,Root,Active,IdConnectionType,IdWebService,IdConnectionMode,IdOperationSolbelor,IsRevoked,WebServicePath,LastUpdateConfig,IdPercentageSendSpeed,IdPercentageReceivedSpeed', 'UPDATE Login SET Login = @Login, Name = @Name, LastName = @LastName, Password = @Password, PasswordHashed = @PasswordHashed, SerialNumber = @SerialNumber, ValidUntil = @ValidUntil, LastLogin = @LastLogin, SendSpeed = @SendSpeed, ReceivedSpeed = @ReceivedSpeed, Root = @Root, Active = @Active, IdConnectionType = @IdConnectionType, IdWebService = @IdWebService, IdConnectionMode = @IdConnectionMode, IdOperationSolbelor = @IdOperationSolbelor, IsRevoked = @IsRevoked, WebServicePath = @WebServicePath, LastUpdateConfig = @LastUpdateConfig, IdPercentageSendSpeed = @IdPercentageSendSpeed, IdPercentageReceivedSpeed = @IdPercentageReceivedSpeed WHERE IdLogin = @IdLogin');
INSERT INTO SavedQuery VALUES ('usp_Login_UpdateInterface', 'pSendSpeed,pReceivedSpeed,pIdPercentageSendSpeed,pIdPercentageReceivedSpeed,pIdOperationSolbelor,pIdConnectionType,pIdConnectionMode,pRoot,pIdWebService,pWebServicePath,pPassword,pUseProxy,pIdLogin', 'UPDATE Login SET SendSpeed = @pSendSpeed, ReceivedSpeed = @pReceivedSpeed, IdPercentageSendSpeed = @pIdPercentageSendSpeed, IdPercentageReceivedSpeed = @pIdPercentageReceivedSpeed, IdOperationSolbelor = @pIdOperationSolbelor, IdConnectionType = @pIdConnectionType, IdConnectionMode = @pIdConnectionMode, Root = @pRoot, IdWebService = @pIdWebService, WebServicePath = @pWebServicePath, Password = @pPassword, UseProxy = @pUseProxy WHERE IdLogin = @pIdLogin');
INSERT INTO SavedQuery VALUES ('usp_Login_UpdateIdConfiguration', 'IdLoginConfiguration,IdLogin', 'UPDATE Login SET LastLoginCfg = @IdLoginConfiguration WHERE IdLogin = @IdLogin');
INSERT INTO SavedQuery VALUES ('usp_Login_ResetLastLogin', '', 'UPDATE Login SET LastLogin = 0');
INSERT INTO SavedQuery VALUES ('usp_Login_UpdateLastLogin', 'IdLogin', 'UPDATE Login SET LastLogin = 1 WHERE IdLogin = @IdLogin');

-- LoginConfiguration
INSERT INTO SavedQuery VALUES ('usp_LoginConfig_Select', 'IdInbox', 'SELECT IdLoginConfig FROM InboxConfiguration WHERE IdInbox = @IdInbox ORDER BY IsLastConfig DESC, IdLoginConfig DESC LIMIT 1');
INSERT INTO SavedQuery VALUES ('usp_LoginConfig_SelectMaxId', '', 'SELECT MAX(IdLoginConfig) AS IdLoginConfig FROM LoginConfiguration');
INSERT INTO SavedQuery VALUES ('usp_LoginConfiguration_SelectByLogin', 'pIdLogin', 'SELECT * FROM LoginConfiguration WHERE IdLogin = @pIdLogin');
INSERT INTO SavedQuery VALUES ('usp_LoginConfiguration_SelectByIds', 'IdLoginConfig,IdLogin', 'SELECT * FROM LoginConfiguration WHERE IdLoginConfig = @IdLoginConfig AND IdLogin = @IdLogin');
INSERT INTO SavedQuery VALUES ('usp_LoginConfiguration_Insert', 'IdLoginConfig,IdLogin,Active', 'INSERT INTO LoginConfiguration (IdLoginConfig, IdLogin, Active) VALUES (@IdLoginConfig, @IdLogin, @Active)');
INSERT INTO SavedQuery VALUES ('usp_LoginConfiguration_Update', 'Active,IdLoginConfig,IdLogin', 'UPDATE LoginConfiguration SET Active = @Active WHERE IdLoginConfig = @IdLoginConfig AND IdLogin = @IdLogin');

-- FileExtension
INSERT INTO SavedQuery VALUES ('usp_FileExtension_SelectAll', 'pIdLogin', 'SELECT fe.IdFileExtension, m.Module, fe.FileExtension, fe.PathXsd, fe.SpecialCharacter, fe.MaxFileSize, fe.IsLongName, fe.InExtension FROM LoginFileExtension lfe INNER JOIN FileExtension fe ON fe.IdFileExtension = lfe.IdFileExtension INNER JOIN FileExtensionConfiguration fec ON fec.IdFileExtension = fe.IdFileExtension INNER JOIN Module m ON m.IdModule = fec.IdModule WHERE lfe.IdLogin = @pIdLogin AND lfe.Active AND fe.Active AND fec.Active ORDER BY m.Module, fe.FileExtension');
INSERT INTO SavedQuery VALUES ('usp_FileExtension_Select', 'IdFileExtension', 'SELECT * FROM FileExtension WHERE IdFileExtension = @IdFileExtension');
INSERT INTO SavedQuery VALUES ('usp_FileExtension_Insert', 'IdFileExtension,IdApplication,FileExtension,PathXsd,Description,Active,SpecialCharacter,MaxFileSize,InExtension,IsLongName', 'INSERT INTO FileExtension (IdFileExtension, IdApplication, FileExtension, PathXsd, Description, Active, SpecialCharacter, MaxFileSize, InExtension, IsLongName) VALUES (@IdFileExtension, @IdApplication, @FileExtension, @PathXsd, @Description, @Active, @SpecialCharacter, @MaxFileSize, @InExtension, @IsLongName)');
INSERT INTO SavedQuery VALUES ('usp_FileExtension_Update', 'IdFileExtension,IdApplication,FileExtension,PathXsd,Description,Active,SpecialCharacter,MaxFileSize,InExtension,IsLongName', 'UPDATE FileExtension SET IdApplication = @IdApplication, FileExtension = @FileExtension, PathXsd = @PathXsd, Description = @Description, Active = @Active, SpecialCharacter = @SpecialCharacter, MaxFileSize = @MaxFileSize, InExtension = @InExtension, IsLongName = @IsLongName WHERE IdFileExtension = @IdFileExtension');
INSERT INTO SavedQuery VALUES ('usp_FileExtensionConfig_SelectByIds', 'IdModule,IdFileExtension', 'SELECT * FROM FileExtensionConfiguration WHERE IdModule = @IdModule AND IdFileExtension = @IdFileExtension');
INSERT INTO SavedQuery VALUES ('usp_FileExtensionConfiguration_Insert', 'IdModule,IdFileExtension,Active', 'INSERT INTO FileExtensionConfiguration (IdModule, IdFileExtension, Active) VALUES (@IdModule, @IdFileExtension, @Active)');
INSERT INTO SavedQuery VALUES ('usp_FileExtensionConfiguration_Update', 'Active,IdModule,IdFileExtension', 'UPDATE FileExtensionConfiguration SET Active = @Active WHERE IdModule = @IdModule AND IdFileExtension = @IdFileExtension');
INSERT INTO SavedQuery VALUES ('usp_FileExtensionValidator_Insert', 'pIdFileExtension,pIdValidator', 'INSERT INTO FileExtensionValidator (IdFileExtension, IdValidator) VALUES (@pIdFileExtension, @pIdValidator)');
INSERT INTO SavedQuery VALUES ('usp_FileExtensionValidator_Delete', 'pIdFileExtension', 'DELETE FROM FileExtensionValidator WHERE IdFileExtension = @pIdFileExtension');
INSERT INTO SavedQuery VALUES ('usp_Select_ModuleByExtensionAndApp', '', 'SELECT m.IdModule, m.Module, m.Alias, fe.IdFileExtension, fe.FileExtension, a.IdApplication, a.Application FROM FileExtensionConfiguration fec INNER JOIN Module m ON m.IdModule = fec.IdModule INNER JOIN FileExtension fe ON fe.IdFileExtension = fec.IdFileExtension LEFT JOIN Application a ON a.IdApplication = fe.IdApplication WHERE fec.Active');

-- LoginFileExtension
INSERT INTO SavedQuery VALUES ('usp_loginFileExtension_Select', 'pIdLogin,pIdFileExtension', 'SELECT * FROM LoginFileExtension WHERE IdLogin = @pIdLogin AND IdFileExtension = @pIdFileExtension');
INSERT INTO SavedQuery VALUES ('usp_LoginFileExtension_Insert', 'pIdLogin,pFileExtension,pActive', 'INSERT INTO LoginFileExtension (IdLogin, IdFileExtension, Active) VALUES (@pIdLogin, @pFileExtension, @pActive)');
INSERT INTO SavedQuery VALUES ('usp_LoginFileExtension_Update', 'pActive,pIdLogin,pFileExtension', 'UPDATE LoginFileExtension SET Active = @pActive WHERE IdLogin = @pIdLogin AND IdFileExtension = @pFileExtension');
INSERT INTO SavedQuery VALUES ('usp_LoginFileExtension_Delete', 'pIdLogin', 'DELETE FROM LoginFileExtension WHERE IdLogin = @pIdLogin');

-- Inbox
INSERT INTO SavedQuery VALUES ('usp_Inbox_SelectAll', 'pIdLogin', 'SELECT i.IdInbox, i.Inbox, i.[Key], i.Vector, i.Active, li.IsLastInbox FROM LoginInbox li INNER JOIN Inbox i ON i.IdInbox = li.IdInbox WHERE li.IdLogin = @pIdLogin AND li.Active ORDER BY i.Inbox');
INSERT INTO SavedQuery VALUES ('usp_Inbox_Select', 'IdInbox', 'SELECT * FROM Inbox WHERE IdInbox = @IdInbox');
INSERT INTO SavedQuery VALUES ('usp_Inbox_Insert', 'IdInbox,Inbox,Vector,Key,Active', 'INSERT INTO Inbox (IdInbox, Inbox, Vector, [Key], Active) VALUES (@IdInbox, @Inbox, @Vector, @Key, @Active)');
INSERT INTO SavedQuery VALUES ('usp_Inbox_Update', 'IdInbox,Inbox,Vector,Key,Active', 'UPDATE Inbox SET Inbox = @Inbox, Vector = @Vector, [Key] = @Key, Active = @Active WHERE IdInbox = @IdInbox');
INSERT INTO SavedQuery VALUES ('usp_InboxConfiguration_SelectByLoginConfig', 'IdLoginConfig', 'SELECT i.* FROM Inbox i INNER JOIN InboxConfiguration ic ON ic.IdInbox = i.IdInbox WHERE ic.IdLoginConfig = @IdLoginConfig');
INSERT INTO SavedQuery VALUES ('usp_InboxConfiguration_GetIdConfig', 'pIdLogin', 'SELECT ic.IdLoginConfig, ic.IdInbox FROM InboxConfiguration ic INNER JOIN LoginInbox li ON li.IdInbox = ic.IdInbox WHERE li.IdLogin = @pIdLogin AND ic.IsLastConfig');
INSERT INTO SavedQuery VALUES ('usp_InboxConfig_SelectByIds', 'IdLoginConfig,IdInbox', 'SELECT * FROM InboxConfiguration WHERE IdLoginConfig = @IdLoginConfig AND IdInbox = @IdInbox');
INSERT INTO SavedQuery VALUES ('usp_InboxConfig_Update_SetNo', 'IdLoginConfig', 'UPDATE InboxConfiguration SET IsLastConfig = 0 WHERE IdLoginConfig = @IdLoginConfig');
INSERT INTO SavedQuery VALUES ('usp_InboxConfig_UpdateLastConfig', 'Active,IdLoginConfig,IdInbox', 'UPDATE InboxConfiguration SET IsLastConfig = 1, Active = @Active WHERE IdLoginConfig = @IdLoginConfig AND IdInbox = @IdInbox');
INSERT INTO SavedQuery VALUES ('usp_InboxConfiguration_Insert', 'IdLoginConfig,IdInbox,IsLastConfig,Active', 'INSERT INTO InboxConfiguration (IdLoginConfig, IdInbox, IsLastConfig, Active) VALUES (@IdLoginConfig, @IdInbox, @IsLastConfig, @Active)');

-- LoginInbox
INSERT INTO SavedQuery VALUES ('usp_LoginInbox_Select', 'pIdLogin,pIdInbox', 'SELECT * FROM LoginInbox WHERE IdLogin = @pIdLogin AND IdInbox = @pIdInbox');
INSERT INTO SavedQuery VALUES ('usp_LoginInbox_SelectByIdLogin', 'IdLogin,IdConfig', 'SELECT i.*, li.IsLastInbox FROM LoginInbox li INNER JOIN Inbox i ON i.IdInbox = li.IdInbox INNER JOIN InboxConfiguration ic ON ic.IdInbox = li.IdInbox WHERE li.IdLogin = @IdLogin AND ic.IdLoginConfig = @IdConfig');
INSERT INTO SavedQuery VALUES ('usp_LoginInbox_Insert', 'pIdLogin,pIdInbox,pActive,pIsLastInbox', 'INSERT INTO LoginInbox (IdLogin, IdInbox, Active, IsLastInbox) VALUES (@pIdLogin, @pIdInbox, @pActive, @pIsLastInbox)');
INSERT INTO SavedQuery VALUES ('usp_LoginInbox_Update', 'pActive,pIsLastInbox,pIdLogin,pIdInbox', 'UPDATE LoginInbox SET Active = @pActive, IsLastInbox = @pIsLastInbox WHERE IdLogin = @pIdLogin AND IdInbox = @pIdInbox');
INSERT INTO SavedQuery VALUES ('usp_LoginInbox_Delete', 'pIdLogin', 'DELETE FROM LoginInbox WHERE IdLogin = @pIdLogin');
INSERT INTO SavedQuery VALUES ('usp_LoginInbox_GetIdInbox', 'pIdLogin,pIdConfig', 'SELECT li.IdInbox FROM LoginInbox li INNER JOIN InboxConfiguration ic ON ic.IdInbox = li.IdInbox WHERE li.IdLogin = @pIdLogin AND ic.IdLoginConfig = @pIdConfig ORDER BY li.IsLastInbox DESC LIMIT 1');
INSERT INTO SavedQuery VALUES ('usp_LoginInbox_GetLastInbox', 'pIdLogin', 'SELECT i.IdInbox, i.Inbox, i.[Key], i.Vector, i.Active, li.IsLastInbox FROM LoginInbox li INNER JOIN Inbox i ON i.IdInbox = li.IdInbox WHERE li.IdLogin = @pIdLogin AND li.IsLastInbox');
INSERT INTO SavedQuery VALUES ('usp_LoginInbox_UpdateCleanLastInbox', 'pIdLogin', 'UPDATE LoginInbox SET IsLastInbox = 0 WHERE IdLogin = @pIdLogin');
INSERT INTO SavedQuery VALUES ('usp_LoginInbox_UpdateLastInbox', 'pIdLogin,pIdInbox', 'UPDATE LoginInbox SET IsLastInbox = 1 WHERE IdLogin = @pIdLogin AND IdInbox = @pIdInbox');

-- Module
INSERT INTO SavedQuery VALUES ('usp_Module_SelectAll', 'pIdLogin', 'SELECT DISTINCT m.IdModule, m.Module, m.Alias, fe.InExtension FROM LoginFileExtension lfe INNER JOIN FileExtension fe ON fe.IdFileExtension = lfe.IdFileExtension INNER JOIN FileExtensionConfiguration fec ON fec.IdFileExtension = fe.IdFileExtension INNER JOIN Module m ON m.IdModule = fec.IdModule WHERE lfe.IdLogin = @pIdLogin AND lfe.Active AND fe.Active AND fec.Active AND m.Active ORDER BY m.Module');
INSERT INTO SavedQuery VALUES ('usp_Module_Select', 'IdModule', 'SELECT * FROM Module WHERE IdModule = @IdModule');
INSERT INTO SavedQuery VALUES ('usp_Module_Insert', 'IdModule,Module,Alias,Description,Active', 'INSERT INTO Module (IdModule, Module, Alias, Description, Active) VALUES (@IdModule, @Module, @Alias, @Description, @Active)');
INSERT INTO SavedQuery VALUES ('usp_Module_Update', 'IdModule,Module,Alias,Description,Active', 'UPDATE Module SET Module = @Module, Alias = @Alias, Description = @Description, Active = @Active WHERE IdModule = @IdModule');
INSERT INTO SavedQuery VALUES ('usp_ModuleConfig_SelectByIds', 'IdLoginConfig,IdModule', 'SELECT * FROM ModuleConfiguration WHERE IdLoginConfig = @IdLoginConfig AND IdModule = @IdModule');
INSERT INTO SavedQuery VALUES ('usp_ModuleConfiguration_Insert', 'IdLoginConfig,IdModule,Active', 'INSERT INTO ModuleConfiguration (IdLoginConfig, IdModule, Active) VALUES (@IdLoginConfig, @IdModule, @Active)');
INSERT INTO SavedQuery VALUES ('usp_ModuleConfiguration_Update', 'IdLoginConfig,IdModule,Active', 'UPDATE ModuleConfiguration SET Active = @Active WHERE IdLoginConfig = @IdLoginConfig AND IdModule = @IdModule');

-- Validator
INSERT INTO SavedQuery VALUES ('usp_Validator_SelectAll', 'IdModule,IdLoginConfig', 'SELECT v.IdValidator, v.Validator, v.Description, fe.IdFileExtension, fe.FileExtension, m.Module FROM ModuleFileExtensionValidator mfv INNER JOIN Validator v ON v.IdValidator = mfv.IdValidator INNER JOIN FileExtension fe ON fe.IdFileExtension = mfv.IdFileExtension INNER JOIN Module m ON m.IdModule = mfv.IdModule INNER JOIN ModuleConfiguration mc ON mc.IdModule = mfv.IdModule WHERE mfv.IdModule = @IdModule AND mc.IdLoginConfig = @IdLoginConfig AND mc.Active AND v.Active');
INSERT INTO SavedQuery VALUES ('usp_Validator_Select', 'IdValidator,Validator', 'SELECT * FROM Validator WHERE IdValidator = @IdValidator');
INSERT INTO SavedQuery VALUES ('usp_Validator_Insert', 'IdValidator,Validator,Active', 'INSERT INTO Validator (IdValidator, Validator, Active) VALUES (@IdValidator, @Validator, @Active)');
INSERT INTO SavedQuery VALUES ('usp_Validator_Update', 'Validator,Active,IdValidator', 'UPDATE Validator SET Validator = @Validator, Active = @Active WHERE IdValidator = @IdValidator');
INSERT INTO SavedQuery VALUES ('usp_ModuleFileExtensionValidator_SelectByIds', 'IdModule,IdFileExtension,IdValidator', 'SELECT * FROM ModuleFileExtensionValidator WHERE IdModule = @IdModule AND IdFileExtension = @IdFileExtension AND IdValidator = @IdValidator');
INSERT INTO SavedQuery VALUES ('usp_ModuleFileExtensionValidator_Insert', 'IdModule,IdFileExtension,IdValidator', 'INSERT INTO ModuleFileExtensionValidator (IdModule, IdFileExtension, IdValidator) VALUES (@IdModule, @IdFileExtension, @IdValidator)');

-- Parameter. The parameter named ImageExtension (TaskProperties.NameImageExtension) lists image
-- extensions; every other parameter of a module is one of its folders.
INSERT INTO SavedQuery VALUES ('usp_Parameter_SelectAll', 'IdModule,IdLogin', 'SELECT p.Parameter, mp.Value, m.Module, p.Parameter <> ''ImageExtension'' AS IsFolder FROM ModuleParameter mp INNER JOIN Parameter p ON p.IdParameter = mp.IdParameter INNER JOIN Module m ON m.IdModule = mp.IdModule WHERE mp.IdModule = @IdModule AND mp.Active AND p.Active AND EXISTS (SELECT 1 FROM LoginFileExtension lfe INNER JOIN FileExtensionConfiguration fec ON fec.IdFileExtension = lfe.IdFileExtension WHERE lfe.IdLogin = @IdLogin AND fec.IdModule = mp.IdModule)');
INSERT INTO SavedQuery VALUES ('usp_Parameter_Select', 'IdParameter', 'SELECT * FROM Parameter WHERE IdParameter = @IdParameter');
INSERT INTO SavedQuery VALUES ('usp_Parameter_Insert', 'IdParameter,Parameter,Value,Description,IsDefault,Active', 'INSERT INTO Parameter (IdParameter, Parameter, Value, Description, IsDefault, Active) VALUES (@IdParameter, @Parameter, @Value, @Description, @IsDefault, @Active)');
INSERT INTO SavedQuery VALUES ('usp_Parameter_Update', 'IdParameter,Parameter,Value,Description,IsDefault,Active', 'UPDATE Parameter SET Parameter = @Parameter, Value = @Value, Description = @Description, IsDefault = @IsDefault, Active = @Active WHERE IdParameter = @IdParameter');
INSERT INTO SavedQuery VALUES ('usp_ModuleParameter_SelectByIds', 'IdParameter,IdModule', 'SELECT * FROM ModuleParameter WHERE IdParameter = @IdParameter AND IdModule = @IdModule');
INSERT INTO SavedQuery VALUES ('usp_ModuleParameter_Insert', 'IdParameter,IdModule,Value,Active', 'INSERT INTO ModuleParameter (IdParameter, IdModule, Value, Active) VALUES (@IdParameter, @IdModule, @Value, @Active)');
INSERT INTO SavedQuery VALUES ('usp_ModuleParameter_Update', 'Active,Value,IdParameter,IdModule', 'UPDATE ModuleParameter SET Active = @Active, Value = @Value WHERE IdParameter = @IdParameter AND IdModule = @IdModule');

-- WebService
INSERT INTO SavedQuery VALUES ('usp_WebService_SelectAll', '', 'SELECT IdWebService, WebService, Active FROM WebService ORDER BY IdWebService');
INSERT INTO SavedQuery VALUES ('usp_WebService_SelectActive', '', 'SELECT IdWebService, WebService FROM WebService WHERE Active ORDER BY IdWebService');
INSERT INTO SavedQuery VALUES ('usp_WebService_SelectByIdLoginConfig', 'IdLoginConfig', 'SELECT w.IdWebService, w.WebService, w.Active FROM WebService w INNER JOIN WebServiceConfiguration wc ON wc.IdWebService = w.IdWebService WHERE wc.IdLoginConfig = @IdLoginConfig');
INSERT INTO SavedQuery VALUES ('usp_WebService_Select', 'IdWebService', 'SELECT * FROM WebService WHERE IdWebService = @IdWebService');
INSERT INTO SavedQuery VALUES ('usp_WebService_Insert', 'IdWebService,WebService,Active', 'INSERT INTO WebService (IdWebService, WebService, Active) VALUES (@IdWebService, @WebService, @Active)');
INSERT INTO SavedQuery VALUES ('usp_WebService_Update', 'IdWebService,WebService,Active', 'UPDATE WebService SET WebService = @WebService, Active = @Active WHERE IdWebService = @IdWebService');
INSERT INTO SavedQuery VALUES ('usp_Select_WebServiceConfig_ByIdLoginConfAndIdWebService', 'IdLoginConfig,IdWebService', 'SELECT * FROM WebServiceConfiguration WHERE IdLoginConfig = @IdLoginConfig AND IdWebService = @IdWebService');
INSERT INTO SavedQuery VALUES ('usp_WebServiceConfig_Insert', 'IdLoginConfig,IdWebService', 'INSERT INTO WebServiceConfiguration (IdLoginConfig, IdWebService) VALUES (@IdLoginConfig, @IdWebService)');

-- Connection, connection mode and type, authentication
INSERT INTO SavedQuery VALUES ('usp_ConnectionMode_SelectAll', '', 'SELECT IdConnectionMode, ConnectionMode FROM ConnectionMode ORDER BY IdConnectionMode');
INSERT INTO SavedQuery VALUES ('usp_ConnectionType_SelectAll', '', 'SELECT IdConnectionType, ConnectionType FROM ConnectionType ORDER BY IdConnectionType');
INSERT INTO SavedQuery VALUES ('usp_Connection_SelectAll', '', 'SELECT IdConnection, ConnectionType FROM Connection ORDER BY IdConnection');
INSERT INTO SavedQuery VALUES ('usp_Connection_Select', 'IdConnection', 'SELECT * FROM Connection WHERE IdConnection = @IdConnection');
INSERT INTO SavedQuery VALUES ('usp_Connection_Insert', 'IdConnection,ConnectionType', 'INSERT INTO Connection (IdConnection, ConnectionType) VALUES (@IdConnection, @ConnectionType)');
INSERT INTO SavedQuery VALUES ('usp_Connection_Update', 'IdConnection,ConnectionType', 'UPDATE Connection SET ConnectionType = @ConnectionType WHERE IdConnection = @IdConnection');
INSERT INTO SavedQuery VALUES ('usp_Connection_SelectByLoginConfig', 'IdLoginConfig', 'SELECT c.IdConnection, c.ConnectionType FROM Connection c INNER JOIN ConnectionConfiguration cc ON cc.IdConnection = c.IdConnection WHERE cc.IdLoginConfig = @IdLoginConfig');
INSERT INTO SavedQuery VALUES ('usp_ConnectionConfig_Update', 'IdConnection,IdLoginConfig', 'UPDATE ConnectionConfiguration SET IdConnection = @IdConnection WHERE IdLoginConfig = @IdLoginConfig');
INSERT INTO SavedQuery VALUES ('usp_Autentication_SelectAll', '', 'SELECT IdAutentication, Autentication FROM Autentication ORDER BY IdAutentication');
INSERT INTO SavedQuery VALUES ('usp_Autentication_Select', 'IdAutentication', 'SELECT * FROM Autentication WHERE IdAutentication = @IdAutentication');
INSERT INTO SavedQuery VALUES ('usp_Autentication_Insert', 'IdAutentication,Autentication', 'INSERT INTO Autentication (IdAutentication, Autentication) VALUES (@IdAutentication, @Autentication)');
INSERT INTO SavedQuery VALUES ('usp_Autentication_Update', 'IdAutentication,Autentication', 'UPDATE Autentication SET Autentication = @Autentication WHERE IdAutentication = @IdAutentication');

-- UserParameter (proxy settings)
INSERT INTO SavedQuery VALUES ('usp_UserParameter_Select', 'IdLoginConfig', 'SELECT HTTPProxy, Port, Autentication, Domain, [User], Password FROM UserParameter WHERE IdLoginConfig = @IdLoginConfig');
INSERT INTO SavedQuery VALUES ('usp_UserParameter_Insert', 'IdLoginConfig,HTTPProxy,Port,Autentication,Domain,User,Password', 'INSERT INTO UserParameter (IdLoginConfig, HTTPProxy, Port, Autentication, Domain, [User], Password) VALUES (@IdLoginConfig, @HTTPProxy, @Port, @Autentication, @Domain, @User, @Password)');
INSERT INTO SavedQuery VALUES ('usp_UserParameter_Update', 'IdLoginConfig,HTTPProxy,Port,Autentication,Domain,User,Password', 'UPDATE UserParameter SET HTTPProxy = @HTTPProxy, Port = @Port, Autentication = @Autentication, Domain = @Domain, [User] = @User, Password = @Password WHERE IdLoginConfig = @IdLoginConfig');

-- Skin
INSERT INTO SavedQuery VALUES ('usp_Skin_SelectBySkin', 'Skin', 'SELECT Skin, IdLoginConfig, FileData, [Default], RegisteredDate FROM Skin WHERE Skin = @Skin');
INSERT INTO SavedQuery VALUES ('usp_Skin_SelectMaxDate', '', 'SELECT MAX(RegisteredDate) AS RegisteredDate FROM Skin');
INSERT INTO SavedQuery VALUES ('usp_Skin_SelectDefault', 'idLoginConfig', 'SELECT Skin, FileData FROM Skin WHERE IdLoginConfig = @idLoginConfig AND [Default] ORDER BY RegisteredDate DESC');
INSERT INTO SavedQuery VALUES ('usp_Skin_ResetDefault', 'idLoginConfig', 'UPDATE Skin SET [Default] = 0 WHERE IdLoginConfig = @idLoginConfig');
INSERT INTO SavedQuery VALUES ('usp_Skin_Insert', 'idLoginConfig,Skin,FileData,Default,RegisteredDate', 'INSERT INTO Skin (IdLoginConfig, Skin, FileData, [Default], RegisteredDate) VALUES (@idLoginConfig, @Skin, @FileData, @Default, CDate(@RegisteredDate))');
INSERT INTO SavedQuery VALUES ('usp_Skin_Update', 'idLoginConfig,Skin,FileData,Default,RegisteredDate', 'UPDATE Skin SET IdLoginConfig = @idLoginConfig, FileData = @FileData, [Default] = @Default, RegisteredDate = CDate(@RegisteredDate) WHERE Skin = @Skin');

-- Message
INSERT INTO SavedQuery VALUES ('usp_Message_Insert', 'IdInbox,IdLogin,Message,ValidFrom,ValidUntil', 'INSERT INTO Message (IdInbox, IdLogin, [Message], ValidFrom, ValidUntil) VALUES (@IdInbox, @IdLogin, @Message, CDate(@ValidFrom), CDate(@ValidUntil))');
INSERT INTO SavedQuery VALUES ('usp_Message_SelectByUser', 'pIdLogin,pIdInbox', 'SELECT IdMessage, IdInbox, IdLogin, [Message], ValidFrom, ValidUntil FROM Message WHERE IdLogin = @pIdLogin AND IdInbox = @pIdInbox ORDER BY ValidFrom DESC, IdMessage DESC');
INSERT INTO SavedQuery VALUES ('usp_Message_DeleteByUser', 'pIdLogin,pIdInbox', 'DELETE FROM Message WHERE IdLogin = @pIdLogin AND IdInbox = @pIdInbox');
INSERT INTO SavedQuery VALUES ('usp_Message_DeletePastDateByUser', 'pIdLogin,pIdInbox,Date', 'DELETE FROM Message WHERE IdLogin = @pIdLogin AND IdInbox = @pIdInbox AND ValidUntil < CDate(@Date)');

-- ConfigControl (dates of the configurations a login received)
INSERT INTO SavedQuery VALUES ('usp_ConfigControl_Insert', 'IdLogin,LastUpdateConfig', 'INSERT INTO ConfigControl (IdLogin, LastUpdateConfig) VALUES (@IdLogin, CDate(@LastUpdateConfig))');
INSERT INTO SavedQuery VALUES ('usp_CofigControl_SelectMaxDate', 'IdLogin', 'SELECT MAX(LastUpdateConfig) FROM ConfigControl WHERE IdLogin = @IdLogin');

-- OperationSolbelor
INSERT INTO SavedQuery VALUES ('usp_OperationSolbelor_SelectAll', '', 'SELECT IdOperationSolbelor, Operation FROM OperationSolbelor ORDER BY IdOperationSolbelor');
INSERT INTO SavedQuery VALUES ('usp_OperationSolbelorConfiguration_Select', 'IdLoginConfig', 'SELECT * FROM OperationSolbelorConfiguration WHERE IdLoginConfig = @IdLoginConfig');
INSERT INTO SavedQuery VALUES ('usp_OperationSolbelorConfig_Insert', 'IdLoginConfig,IdOperationSolbelor', 'INSERT INTO OperationSolbelorConfiguration (IdLoginConfig, IdOperationSolbelor) VALUES (@IdLoginConfig, @IdOperationSolbelor)');
INSERT INTO SavedQuery VALUES ('usp_OperationSolbelorConfiguration_Update', 'IdOperationSolbelor,IdLoginConfig', 'UPDATE OperationSolbelorConfiguration SET IdOperationSolbelor = @IdOperationSolbelor WHERE IdLoginConfig = @IdLoginConfig');

-- Speeds
INSERT INTO SavedQuery VALUES ('usp_PercentageSpeed_SelectAll', '', 'SELECT IdPercentageSpeed, PercentageSpeed FROM PercentageSpeed ORDER BY IdPercentageSpeed');
INSERT INTO SavedQuery VALUES ('usp_LoginSendPercent_Select', 'IdLogin', 'SELECT * FROM LoginSendSpeedPercent WHERE IdLogin = @IdLogin');
INSERT INTO SavedQuery VALUES ('usp_LoginSendSpeedPercent_Insert', 'IdSendSpeedPercent,IdLogin', 'INSERT INTO LoginSendSpeedPercent (IdSendSpeedPercent, IdLogin) VALUES (@IdSendSpeedPercent, @IdLogin)');
INSERT INTO SavedQuery VALUES ('usp_LoginSendSpeedPercent_Update', 'IdSendSpeedPercent,IdLogin', 'UPDATE LoginSendSpeedPercent SET IdSendSpeedPercent = @IdSendSpeedPercent WHERE IdLogin = @IdLogin');
INSERT INTO SavedQuery VALUES ('usp_LoginDownloadSpeedPercent_Select', 'IdLogin', 'SELECT * FROM LoginDownLoadSpeedPercent WHERE IdLogin = @IdLogin');
INSERT INTO SavedQuery VALUES ('usp_LoginDownLoadSpeedPercent_Insert', 'IdLoginDownLoadSpeedPercent,IdLogin', 'INSERT INTO LoginDownLoadSpeedPercent (IdLoginDownLoadSpeedPercent, IdLogin) VALUES (@IdLoginDownLoadSpeedPercent, @IdLogin)');
INSERT INTO SavedQuery VALUES ('usp_LoginDownLoadSpeedPercent_Update', 'IdLoginDownLoadSpeedPercent,IdLogin', 'UPDATE LoginDownLoadSpeedPercent SET IdLoginDownLoadSpeedPercent = @IdLoginDownLoadSpeedPercent WHERE IdLogin = @IdLogin');
