/*
 * Owns the application's SQLite database file as a lazily built singleton. It resolves where the
 * file lives (beside the executable when FormCyveTia._bIsAppliPortable is true, otherwise under
 * the common application-data folder), creates the file and every table on first use, and upgrades
 * an older schema one step at a time using the version text kept in the Configuration table. Most
 * methods open their own SQLiteConnection on the same path, build SQL by concatenation with
 * apostrophes doubled, swallow exceptions in an empty catch and close the connection in finally.
 * Server passwords pass through Encrypt and Decrypt before reaching the Server table. A typical
 * start obtains the instance with GetCyveTiaManageDb, calls InitializeDatabase (directly or
 * through NewConnection), then CheckUpgradeDatabaseIsNeeded and UpgradeDatabase, and then
 * GetAppConfiguration, whose StoreNzb and StoreLogs flags later gate the Nzb and Logs writers.
 */
using System;
using System.IO;
using System.Collections;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;
using System.Text;
using System.Windows.Forms;
using System.Drawing;

using ClassLibraryNNTP.YEncEncoder;
using ClassLibraryNNTP.NzbParser;
using ClassLibraryNNTP.NZBParser;

using NewsFire.Data;

using ClassLibraryEncryption;

namespace NewsFire.Utils
{
	/// <summary>
	/// Gestion de la base de données de l'application.
	/// </summary>
	class CManageDatabase
	{
        /// <summary>
        /// Single instance created lazily by GetCyveTiaManageDb; the database path fields are
        /// static and are filled in by the private constructor.
        /// </summary>
        private static CManageDatabase _oManageConfig = null;
        /// <summary>
        /// _strExeDir is the folder holding the executable, and _strDatabaseDir holds the full path
        /// of the database file itself, file name included. Both are static and are set only by the
        /// constructor, so every method reads the same values for the life of the process.
        /// </summary>
        private static String _strExeDir, _strDatabaseDir;
        /// <summary>
        /// File name appended to whichever folder the constructor picks. InitializeDatabase also
        /// uses it to look for a copy beside the executable.
        /// </summary>
        private static String _strDatabaseFile="CyveTia.db";
        /// <summary>
        /// Subfolder created under the common application-data folder when the application is not
        /// portable. It is public and static, so code outside this class can read or change it
        /// before the constructor runs.
        /// </summary>
        public static String _strDatabaseFolder = "CyveTia";
        /// <summary>
        /// Algorithm handed to both Encryptor and Decryptor. Encrypt and Decrypt must agree on it,
        /// together with _Key and _IV, or passwords written earlier can no longer be read back.
        /// </summary>
        private EncryptionAlgorithm _algorithm = EncryptionAlgorithm.Rijndael;
        /// <summary>
        /// Key bytes come from ASCII encoding of a fixed literal. Encrypt and Decrypt share them,
        /// so changing this value makes every password already stored in Server.ser_password fail
        /// to decrypt, and Decrypt then returns null.
        /// </summary>
        private byte[] _Key = System.Text.Encoding.ASCII.GetBytes("KEY_PLACEHOLDER_");
        /// <summary>
        /// Fixed IV, set on each Encryptor and Decryptor before use. Because it never varies, the
        /// same plaintext always produces the same Base64 ciphertext.
        /// </summary>
        private byte[] _IV = System.Text.Encoding.ASCII.GetBytes("IV_PLACEHOLDER__");

        /// <summary>
        /// Constructeur de la classe
        /// </summary>
        private CManageDatabase()
		{
            // The first command-line argument is taken as the executable path, and its folder
            // becomes the executable folder.
            String[] tabArg = Environment.GetCommandLineArgs();
            // Environment.GetCommandLineArgs puts the program name in element 0, so the path is
            // read from there and not from the arguments the user typed.
            String strPath = tabArg[0];
            // GetFullPath turns a relative program name into an absolute path before its folder is
            // taken, so a relative launch still yields a rooted directory.
            _strExeDir = Path.GetDirectoryName(Path.GetFullPath(strPath));
            // The portable flag is read once here. Changing FormCyveTia._bIsAppliPortable after
            // the singleton exists does not move the database, because _strDatabaseDir is never
            // recomputed.
            if (FormCyveTia._bIsAppliPortable == true)
            {
                // Portable case: the file sits beside the executable. AltDirectorySeparatorChar is
                // '/', which Windows path functions accept, so an executable in C:\App gives
                // C:\App/ followed by the file name.
                _strDatabaseDir = _strExeDir + Path.AltDirectorySeparatorChar + _strDatabaseFile;
            }
            else
            {
                // Installed case: the common application-data folder, then _strDatabaseFolder,
                // then the file name, joined with '/'. InitializeDatabase creates the middle
                // folder if it is missing.
                _strDatabaseDir = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData)
                    + Path.AltDirectorySeparatorChar + CManageDatabase._strDatabaseFolder + Path.AltDirectorySeparatorChar + _strDatabaseFile;
            }
        }

        /// <summary>
        /// Retourne le singleton
        /// </summary>
        /// <returns>Retourne le singleton</returns>
        public static CManageDatabase GetCyveTiaManageDb()
        {
            // The first call builds the instance, and that call fixes the database path for the
            // rest of the process; later calls return the same object.
            if (null == _oManageConfig)
            {
                _oManageConfig = new CManageDatabase();
            }
            return _oManageConfig;
        }

        /// <summary>
        /// Création d'une nouvelle connexion
        /// </summary>
        /// <returns>Retourne la connexion</returns>
        public DbConnection NewConnection()
        {
            // Making sure the file and schema exist first means a caller can open a connection on
            // a fresh machine without calling InitializeDatabase itself; when the file already
            // exists this only checks for it.
            this.InitializeDatabase();
            // Same connection string as every other method. GetFullPath is applied to the whole
            // string, including the ";Connect Timeout=0" part, and that path-plus-option text is
            // then prefixed with "Data Source=".
            DbConnection oDbConn = new SQLiteConnection("Data Source=" + Path.GetFullPath(_strDatabaseDir + ";Connect Timeout=0"));
            // The connection is returned already open. The caller owns it and is expected to hand
            // it back to ReleaseConnection.
            oDbConn.Open();
            return oDbConn;
        }

        /// <summary>
        /// Release la connexion
        /// </summary>
        /// <param name="dbConn"></param>
        public void ReleaseConnection(DbConnection dbConn)
        {
            // A null connection is ignored, so ReleaseConnection can be called on a variable that
            // was never assigned.
            if (null == dbConn)
                return;
            // Close releases the SQLite file handle for this connection.
            dbConn.Close();
            dbConn = null;
        }

        /// <summary>
        /// Chiffrer une chaine de caractère
        /// </summary>
        /// <param name="strTexte">Chaine à chiffrer</param>
        /// <returns>Chaine chiffrée</returns>
        public String Encrypt(String strTexte)
        {
            // Stays null unless the Encryptor call succeeds. The catch returns before it is used,
            // so a null is never passed to Base64 conversion.
            byte[] encrypted = null;
            Encryptor oEncryptor;

            try
            {
                // A new Encryptor is built on every call. No cipher object is kept between calls.
                oEncryptor = new Encryptor(_algorithm);
                // ASCII encoding turns any character outside the 7-bit range into '?', so such
                // characters come back from Decrypt as '?' and not as the original.
                byte[] toEncrypt = System.Text.Encoding.ASCII.GetBytes(strTexte);
                // The IV must be set before Encrypt runs so the output matches what Decrypt, which
                // sets the same IV, expects.
                oEncryptor.IV = _IV;
                encrypted = oEncryptor.Encrypt(toEncrypt, _Key);
            }
            catch (Exception)
            {
                // Any failure in building the cipher or encrypting gives null instead of an
                // exception. InsertNewServer and UpdateServer call Replace on this result inside
                // their own try blocks.
                return null;
            }

            // Base64 makes the cipher bytes storable as text in the VARCHAR ser_password column;
            // every 3 bytes become 4 characters, so 16 bytes become 24 characters.
            return Convert.ToBase64String(encrypted);
        }

        /// <summary>
        /// Déchiffrer une chaîne
        /// </summary>
        /// <param name="strTexte">Chaine à déchiffrer</param>
        /// <returns>Chaine déchiffrée</returns>
        public String Decrypt(String strTexte)
        {
            // Base64 decoding sits outside the try, so text that is not valid Base64 throws to the
            // caller instead of returning null. GetServerFromNickname and GetAllServers call this
            // inside their own try blocks.
            byte[] tobeDecrypted = Convert.FromBase64String(strTexte);
            byte[] decrypted = null;

            Decryptor oDecryptor;

            try
            {
                // The decryption side mirrors Encrypt: the same algorithm, IV and key, each set on
                // a fresh Decryptor.
                oDecryptor = new Decryptor(_algorithm);
                oDecryptor.IV = _IV;
                decrypted = oDecryptor.Decrypt(tobeDecrypted, _Key);
            }
            catch (Exception)
            {
                // Wrong key, wrong IV or corrupted cipher text ends here, and the server gets a
                // null Password.
                return null;
            }

            // Decoding as ASCII mirrors the encoding in Encrypt, so the round trip is exact for
            // 7-bit text.
            return System.Text.Encoding.ASCII.GetString(decrypted);
        }

        /// <summary>
        /// Créer la base de données de Niouzfire
        /// </summary>
        private void CreateDatabase()
        {

            // Called only by InitializeDatabase, after SQLiteConnection.CreateFile has made an
            // empty file. No exception is caught here, so a failure reaches InitializeDatabase.
            DbCommand oDbCmd;
            // A connection is opened directly, not through NewConnection, because NewConnection
            // itself calls InitializeDatabase.
            DbConnection oDbConn = new SQLiteConnection("Data Source=" + Path.GetFullPath(_strDatabaseDir + ";Connect Timeout=0"));
            oDbConn.Open();

            // A single command object is reused for every CREATE and INSERT below by replacing its
            // CommandText.
            oDbCmd = oDbConn.CreateCommand();

            // Création de la table Configuration
            oDbCmd.CommandText = "CREATE TABLE [Configuration] ([conf_id] INTEGER DEFAULT '1' NOT NULL PRIMARY KEY AUTOINCREMENT,[conf_label] VARCHAR(128)  UNIQUE NOT NULL,[conf_value] VARCHAR(512)  NOT NULL)";
            // conf_label is UNIQUE. That is why the upgrade steps can insert a label only once,
            // and why UpdateConfigurationParam deletes before inserting.
            oDbCmd.ExecuteNonQuery();
            // On renseigne la table configuration
            oDbCmd.CommandText = "BEGIN;";
            // The version row holds the assembly version text. CheckUpgradeDatabaseIsNeeded strips
            // its dots and reads the digits as one integer, so "8.6.0" becomes 860. The BEGIN on
            // the line above and the END at the end of this batch wrap every default row in one
            // transaction.
            oDbCmd.CommandText += "INSERT INTO Configuration VALUES (null,'version','" + CAssemblyInfos.GetAssemblyInfos().AssemblyVersion + "');";
            // The default language code must match a lang_code inserted into the Language table
            // further down.
            oDbCmd.CommandText += "INSERT INTO Configuration VALUES (null,'language','fr-FR');";
            // The default folders all hang off the user's Documents folder in a subfolder named
            // after the application title. An apostrophe in the path is doubled for SQL.
            oDbCmd.CommandText += "INSERT INTO Configuration VALUES (null,'cachedir','" + Environment.GetFolderPath(Environment.SpecialFolder.Personal).Replace("'", "''") +
                Path.DirectorySeparatorChar + FormCyveTia._strAppTitle + Path.DirectorySeparatorChar + "CACHE');";
            // Same pattern as cachedir: only the Documents path is escaped, while the application
            // title and the folder name are appended as they are.
            oDbCmd.CommandText += "INSERT INTO Configuration VALUES (null,'downloaddir','" + Environment.GetFolderPath(Environment.SpecialFolder.Personal).Replace("'", "''") +
                Path.DirectorySeparatorChar + FormCyveTia._strAppTitle + Path.DirectorySeparatorChar + "DOWNLOAD');";
            oDbCmd.CommandText += "INSERT INTO Configuration VALUES (null,'extracteddir','" + Environment.GetFolderPath(Environment.SpecialFolder.Personal).Replace("'", "''") +
                Path.DirectorySeparatorChar + FormCyveTia._strAppTitle + Path.DirectorySeparatorChar + "EXTRACTED');";
            // The autoimport rows here duplicate what UpdateDb_610_620 adds to older databases, so
            // a new database and an upgraded one end up with the same labels.
            oDbCmd.CommandText += "INSERT INTO Configuration VALUES (null,'autoimportdir','" + Environment.GetFolderPath(Environment.SpecialFolder.Personal).Replace("'", "''")
                + Path.DirectorySeparatorChar + FormCyveTia._strAppTitle + Path.DirectorySeparatorChar + "AUTOIMPORT');";
            // Boolean settings are stored as the text true or false. GetAppConfiguration reads
            // them with Boolean.Parse, so any value written here or later must stay in a form that
            // method accepts.
            oDbCmd.CommandText += "INSERT INTO Configuration VALUES (null,'autoimportenabled','false');";
            oDbCmd.CommandText += "INSERT INTO Configuration VALUES (null,'separatedownloadfolders','true');";
            // Numeric settings such as this one are read back with Int32.Parse, so the stored text
            // must be a plain integer.
            oDbCmd.CommandText += "INSERT INTO Configuration VALUES (null,'bandwidthlimit','0');";
            oDbCmd.CommandText += "INSERT INTO Configuration VALUES (null,'autodeletedownloadfolder','true');";
            oDbCmd.CommandText += "INSERT INTO Configuration VALUES (null,'autopar2unrar','true');";
            oDbCmd.CommandText += "INSERT INTO Configuration VALUES (null,'autodelcompletedownloadsfrombatch','true');";
            oDbCmd.CommandText += "INSERT INTO Configuration VALUES (null,'askforconfirmationbeforeleaving','true');";
            // The cyvetiaremainsicon and cyvetiaiconized rows are the same two that
            // UpdateDb_620_640 inserts into older databases.
            oDbCmd.CommandText += "INSERT INTO Configuration VALUES (null,'cyvetiaremainsicon','false');";
            oDbCmd.CommandText += "INSERT INTO Configuration VALUES (null,'cyvetiaiconized','true');";
            oDbCmd.CommandText += "INSERT INTO Configuration VALUES (null,'cyvetiaiconizedatstartup','false');";
            // An empty string is stored, which satisfies NOT NULL; GetAppConfiguration passes it
            // through unchanged as ExtensionsToDeleteAfterDl.
            oDbCmd.CommandText += "INSERT INTO Configuration VALUES (null,'extensionstodeleteafterdl','');";
            oDbCmd.CommandText += "INSERT INTO Configuration VALUES (null,'smartdownload','true');";
            oDbCmd.CommandText += "INSERT INTO Configuration VALUES (null,'popupbeforeshutdown','true');";
            // Stored as text and parsed with Int32.Parse into ConnectionTimeout.
            oDbCmd.CommandText += "INSERT INTO Configuration VALUES (null,'connectiontimeout','5000');";                       
            oDbCmd.CommandText += "INSERT INTO Configuration VALUES (null,'checkforcyvetiaupdates','true');";
            oDbCmd.CommandText += "INSERT INTO Configuration VALUES (null,'checkopenextractinfolder','true');";
            oDbCmd.CommandText += "INSERT INTO Configuration VALUES (null,'storenzb','true');";
            oDbCmd.CommandText += "INSERT INTO Configuration VALUES (null,'storelogs','true');";
            oDbCmd.CommandText += "INSERT INTO Configuration VALUES (null,'displaytooltip','true');";
            // END is SQLite's synonym for COMMIT and closes the transaction opened with BEGIN.
            oDbCmd.CommandText += "END;";
            // The whole batch runs in a single ExecuteNonQuery call, because the
            // System.Data.SQLite provider executes each statement in the command text in turn.
            oDbCmd.ExecuteNonQuery();

            // Création de la table Server
            oDbCmd.CommandText = "CREATE TABLE [Server] ([ser_id] INTEGER DEFAULT '0' NOT NULL PRIMARY KEY AUTOINCREMENT,"
                                + "[ser_address] VARCHAR(256) NOT NULL,"
                                + "[ser_port] INTEGER DEFAULT '119' NOT NULL,"
                                + "[ser_nbconnections] INTEGER DEFAULT '1' NOT NULL,"
                                + "[ser_username] VARCHAR(256) NULL,"
                                + "[ser_password] VARCHAR(256) NULL,"
                                + "[ser_nickname] VARCHAR(128) UNIQUE NOT NULL,"
                                + "[ser_isdefault] BOOLEAN DEFAULT 0 NOT NULL, "
                                + "[ser_isssl] BOOLEAN DEFAULT 0 NOT NULL, "
                                + "[ser_colorred] INTEGER DEFAULT '0' NOT NULL, "
                                + "[ser_colorgreen] INTEGER DEFAULT '0' NOT NULL, "
                                + "[ser_colorblue] INTEGER DEFAULT '0' NOT NULL, "
                                + "[ser_bytesdownloaded] VARCHAR(128) DEFAULT '0' NOT NULL, "
                                + "[ser_startdatebytesdownloaded] TIMESTAMP)";
            // The column order matters because InsertNewServer inserts with positional VALUES and
            // lists 14 values in exactly this order. ser_bytesdownloaded is text, and the readers
            // convert it with Convert.ToUInt64.
            oDbCmd.ExecuteNonQuery();

            // Création de la table Groups
            oDbCmd.CommandText = "CREATE TABLE [Groups] ("
                                + "[gro_server_id] INTEGER NOT NULL,"
                                + "[gro_name] VARCHAR(512) NOT NULL,"
                                + "[gro_msgnumlo] INTEGER  NULL,"
                                + "[gro_msgnumhi] INTEGER  NULL,"
                                + "[gro_lastupdate] TIMESTAMP  NULL)";
            // Groups has no key. gro_server_id holds a ser_id, but no foreign key enforces it, and
            // SaveGroups fills the five columns positionally.
            oDbCmd.ExecuteNonQuery();

            // Création de la table Language
            oDbCmd.CommandText = "CREATE TABLE [Language] ([lang_id] INTEGER NOT NULL PRIMARY KEY AUTOINCREMENT,"
                                + "[lang_code] VARCHAR(128) UNIQUE NOT NULL,"
                                + "[lang_label] VARCHAR(128) UNIQUE NOT NULL)";
            // Both code and label are UNIQUE. GetLanguages uses the label as a Hashtable key,
            // which Add would reject if it appeared twice.
            oDbCmd.ExecuteNonQuery();

            // The two rows are inserted in one transaction, just like the Configuration defaults.
            oDbCmd.CommandText = "BEGIN;";
            oDbCmd.CommandText += "INSERT INTO Language VALUES (null,'fr-FR','French');";
            oDbCmd.CommandText += "INSERT INTO Language VALUES (null,'en-US','English');";
            oDbCmd.CommandText += "END;";
            // The labels inserted here become the keys of the Hashtable returned by GetLanguages,
            // mapped to fr-FR and en-US.
            oDbCmd.ExecuteNonQuery();

            // Création de la table Batch
            oDbCmd.CommandText = "CREATE TABLE [Batch] ("
                                + "[Bat_Id] INTEGER  NOT NULL PRIMARY KEY AUTOINCREMENT,"
                                + "[Bat_Blob] BLOB  NOT NULL)";
            // Each row holds one serialized CNzbFiles. The AUTOINCREMENT id keeps save order, and
            // LoadBatch reads rows by ascending Bat_Id.
            oDbCmd.ExecuteNonQuery();

            // Création de la table Nzb
            oDbCmd.CommandText = "CREATE TABLE [Nzb] ("
                                + "[Nzb_Id] INTEGER NOT NULL PRIMARY KEY AUTOINCREMENT,"
                                + "[Nzb_Name] VARCHAR(256) NOT NULL,"
                                + "[Nzb_XmlData] BLOB NOT NULL,"
                                + "[Nzb_DateEnqueued] TIMESTAMP DEFAULT CURRENT_TIMESTAMP NOT NULL,"
                                + "[Nzb_DateDownloadEnded] TIMESTAMP NULL,"
                                + "[Nzb_HasWarning] BOOLEAN NOT NULL DEFAULT 0)";
            // Nzb_DateEnqueued is text in the yyyy-MM-dd HH:mm:ss form that LoadNzbInfos compares
            // as a string. Nzb_HasWarning becomes 1 when InsertLog records anything other than an
            // info entry.
            oDbCmd.ExecuteNonQuery();

            // Création de la table Logs
            oDbCmd.CommandText = "CREATE TABLE [Logs] ("
                                + "[Log_Nzb_Id] INTEGER NOT NULL,"
                                + "[Log_TypeLog] INTEGER NOT NULL,"
                                + "[Log_FileName] VARCHAR(256) NULL,"
                                + "[Log_WhoLogged] INTEGER NOT NULL,"
                                + "[Log_Msg] VARCHAR(256) NOT NULL,"
                                + "[Log_DateTime] TIMESTAMP DEFAULT CURRENT_TIMESTAMP NOT NULL)";
            // Log_Nzb_Id holds an Nzb_Id with no foreign key; DeleteNzbAndLogs and
            // DeleteNonAssociatedLogs clear rows by that value.
            oDbCmd.ExecuteNonQuery();

            // Création de la table GraphDownloadSpeed
            oDbCmd.CommandText = "CREATE TABLE [GraphDownloadSpeed] ("
                                + "[Gra_DateTime] TIMESTAMP DEFAULT CURRENT_TIMESTAMP UNIQUE NOT NULL,"
                                + "[Gra_Value] INTEGER NOT NULL)";
            oDbCmd.ExecuteNonQuery();

            // Création de la table DownloadCategories
            oDbCmd.CommandText = "CREATE TABLE [DownloadCategories] ("
                                + "[dlcat_id] INTEGER NOT NULL PRIMARY KEY AUTOINCREMENT,"
                                + "[dlcat_label] VARCHAR(128) NOT NULL,"
                                + "[dlcat_path] VARCHAR(512) NOT NULL)";
            // Same definition as in UpdateDb_640_710, so both new and upgraded databases have
            // identical category tables.
            oDbCmd.ExecuteNonQuery();


            // Création de la table Batch_Post
            oDbCmd.CommandText = "CREATE TABLE [Batch_Post] ("
                                + "[Batp_Blob] BLOB NOT NULL)";
            // A single blob column with no id. SaveBatchPost empties the table before inserting,
            // so it holds at most one row, and LoadBatchPost reads the first row.
            oDbCmd.ExecuteNonQuery();

            // Création de la table Favoris
            oDbCmd.CommandText = "CREATE TABLE [Favoris] (" 
                                + "[fav_id] INTEGER DEFAULT '1' NOT NULL PRIMARY KEY AUTOINCREMENT,"  
                                + "[fav_label] VARCHAR(128) NOT NULL,"  
                                + "[fav_value] VARCHAR(1024) NOT NULL)";  
            // Same definition as in UpdateDb_820_830. GetFavoris orders rows by fav_label, not by
            // fav_id.
            oDbCmd.ExecuteNonQuery();

            // Destruction des objets
            oDbCmd = null;
            // Closing here releases the file, so InitializeDatabase can return and later methods
            // open their own connections.
            oDbConn.Close();
            oDbConn = null;
        }

        /// <summary>
        /// Vérifier si la db nécessite une mise à jour 
        /// </summary>
        /// <param name="iDbVersion">out : version de la base de données</param>
        /// <param name="iAppliVersion">out : version de Cyvetia</param>
        /// <returns>Si la base de données nécessite une mise à jour</returns>
        public int CheckUpgradeDatabaseIsNeeded(out int iDbVersion,out int iAppliVersion)
        {
            // The return value is the database version minus the application version: negative
            // when the database is older, zero when they match or when anything fails, and
            // positive when the database is newer.
            int iRetour=0;
            DbConnection oDbConn = null;
            DbCommand oDbCmd = null;
            DbDataReader oDbReader = null;
            // Both out values start at 0 so they are defined even when the query fails or finds no
            // version row.
            iDbVersion = 0;
            iAppliVersion = 0;
            try
            {
                // This connection is opened directly rather than through NewConnection, so the
                // file is not created here if it is missing; Open, or the query that follows, then
                // fails into the empty catch and the method returns 0.
                oDbConn = new SQLiteConnection( "Data Source=" + Path.GetFullPath(_strDatabaseDir + ";Connect Timeout=0"));
                oDbConn.Open();

                // Requête pour récupérer la version de la db
                oDbCmd = oDbConn.CreateCommand();
                oDbCmd.CommandText = "SELECT conf_value FROM Configuration Where conf_label='version'";
                oDbReader = oDbCmd.ExecuteReader();

                // With no version row, the else branch writes the current application version and
                // returns 0, so no upgrade is attempted.
                if (oDbReader.Read())
                {
                    // The comparison works on the digits alone. A database at "8.2.0" gives 820,
                    // and with the application at "8.6.0" giving 860 the result is -40. Both
                    // strings need the same digit layout for the difference to order them. If
                    // either conversion throws, the empty catch leaves the return value at 0.
                    iDbVersion = Convert.ToInt32(oDbReader.GetString(0).ToString().Replace(".", ""));
                    iAppliVersion = Convert.ToInt32(CAssemblyInfos.GetAssemblyInfos().AssemblyVersion.Replace(".", ""));
                    iRetour = iDbVersion - iAppliVersion;
                }
                else
                {
                    // UpdateConfigurationParam opens a second connection while this reader is
                    // still open; it deletes any version row and then inserts the assembly
                    // version.
                    this.UpdateConfigurationParam("version", CAssemblyInfos.GetAssemblyInfos().AssemblyVersion);                    
                }
                oDbReader.Close();
            }
            catch (Exception)
            {
            }
            finally
            {
                // The reader may already be closed by the try block, so closing it again here
                // covers only the path where an exception skipped that close.
                if (null != oDbReader)
                    oDbReader.Close();
                oDbCmd = null;
                oDbConn.Close();
                oDbConn = null;
            }
            return iRetour;
        }
        /// <summary>
        /// Runs the migration steps in ascending order, starting from the step that matches
        /// iDbVersion. Each step reports its target version through the out argument, and
        /// CheckContinueUpgrade stops the chain as soon as that equals the application version. The
        /// blocks are plain sequential ifs, not else-ifs, so after one step the next block can
        /// match the new value. Example: a database at 620 with the application at 870 goes
        /// 620→640→710→712→751→800→820→830→860→870, and only the final step stores the version. If
        /// the value never equals the application version, the chain runs to the end and the stored
        /// version row is left unchanged.
        /// </summary>
        public void UpgradeDatabase(int iDbVersion)
        {
            // Computed with the same dot-stripping rule as CheckUpgradeDatabaseIsNeeded, so both
            // methods compare the same numbers.
            int iAppliVersion = Convert.ToInt32(CAssemblyInfos.GetAssemblyInfos().AssemblyVersion.Replace(".", ""));

            // version 470
            if (iDbVersion <= 470)
            {
                iDbVersion = 470;
                // Every UpdateDb step sets its out value in finally, so the chain moves on even
                // when a step's SQL throws, for example when a column or table already exists.
                this.UpdateDb_470_480(out iDbVersion);
                // CheckContinueUpgrade stores the version and returns false when this step reached
                // the application version; otherwise control falls through to the next block.
                if (this.CheckContinueUpgrade(iDbVersion, iAppliVersion) == false)
                {
                    return;
                }
            }
            // version 480 à 600
            if (iDbVersion >= 480 && iDbVersion <= 600)
            {
                iDbVersion = 480;
                this.UpdateDb_480_610(out iDbVersion);
                if (this.CheckContinueUpgrade(iDbVersion, iAppliVersion) == false)
                {
                    return;
                }
            }

            // Version 610
            if (iDbVersion == 610)
            {
                // Only an exact 610 enters here, and that is the value UpdateDb_480_610 reports,
                // so the 480–600 block hands over to this one.
                this.UpdateDb_610_620(out iDbVersion);
                if (this.CheckContinueUpgrade(iDbVersion, iAppliVersion) == false)
                {
                    return;
                }
            }

            // Version 620 & 630
            if (iDbVersion == 620 || iDbVersion == 630)
            {
                // 620 comes from the previous step, and 630 is also accepted as a database that
                // starts at that version.
                this.UpdateDb_620_640(out iDbVersion);
                if (this.CheckContinueUpgrade(iDbVersion, iAppliVersion) == false)
                {
                    return;
                }
            }


            // Version 640 à 700
            if (iDbVersion >= 640 && iDbVersion <= 700)
            {
                // The range starts at 640, the value UpdateDb_620_640 reports, and also covers
                // databases that start anywhere up to 700.
                this.UpdateDb_640_710(out iDbVersion);
                if (this.CheckContinueUpgrade(iDbVersion, iAppliVersion) == false)
                {
                    return;
                }
            }

            // Version 710 & 711
            if (iDbVersion >= 710 && iDbVersion <= 711)
            {
                this.UpdateDb_710_712(out iDbVersion);
                if (this.CheckContinueUpgrade(iDbVersion, iAppliVersion) == false)
                {
                    return;
                }
            }

            // Version 712
            if (iDbVersion == 712)
            {
                // UpdateDb_710_712 reports exactly 712, so this block always follows it in one
                // run.
                this.UpdateDb_712_751(out iDbVersion);
                if (this.CheckContinueUpgrade(iDbVersion, iAppliVersion) == false)
                {
                    return;
                }
            }

            // Version 751
            if (iDbVersion == 751)
            {
                // The 751 step reports 800, so the chain continues straight into the 800–819 block
                // below.
                this.UpdateDb_751_780(out iDbVersion);
                if (this.CheckContinueUpgrade(iDbVersion, iAppliVersion) == false)
                {
                    return;
                }
            }

            // Version 800 - 810
            if (iDbVersion >= 800 && iDbVersion < 820)
            {
                // Upper bounds are exclusive from here on: 800 through 819 take this step, and 820
                // goes to the next one.
                this.UpdateDb_800_820(out iDbVersion);
                if (this.CheckContinueUpgrade(iDbVersion, iAppliVersion) == false)
                {
                    return;
                }
            }

            // Version 820
            if (iDbVersion >= 820 && iDbVersion < 830)
            {
                // Reached either from the 800 step, which reports 820, or by a database that
                // starts between 820 and 829.
                this.UpdateDb_820_830(out iDbVersion);
                if (this.CheckContinueUpgrade(iDbVersion, iAppliVersion) == false)
                {
                    return;
                }
            }

            // Version 830 - 850
            if (iDbVersion >= 830 && iDbVersion < 860)
            {
                this.UpdateDb_830_860(out iDbVersion);
                if (this.CheckContinueUpgrade(iDbVersion, iAppliVersion) == false)
                {
                    return;
                }
            } 

            // Version 860 - 865
            if (iDbVersion >= 860 && iDbVersion < 870)
            {
                // This is the last step; a database at or above 870 matches none of these blocks
                // and is left as it is.
                this.UpdateDb_860_870(out iDbVersion);
                if (this.CheckContinueUpgrade(iDbVersion, iAppliVersion) == false)
                {
                    return;
                }
            }


        }

        /// <summary>
        /// Faut il passer a la version suivante ?
        /// </summary>
        /// <param name="iDbVersion">Version de la base en cours</param>
        /// <param name="iDbAppli">Version du programme</param>
        /// <returns>Faut il passer a la version suivante ?</returns>
        private bool CheckContinueUpgrade(int iDbVersion,int iDbAppli)
        {
            // Equality is the only stopping test, so a step that goes past the application version
            // without ever equalling it never triggers the version write.
            if (iDbVersion == iDbAppli)
            {
                // The text stored is the assembly version string, not iDbVersion, so the next
                // CheckUpgradeDatabaseIsNeeded reads back the same number and returns 0.
                this.UpdateConfigurationParam("version", CAssemblyInfos.GetAssemblyInfos().AssemblyVersion);
                return false;
            }
            // Returning true makes UpgradeDatabase go on testing the later blocks.
            return true;
        }
        /// <summary>
        /// Adds the warning flag column to Nzb, then reports 480 so UpgradeDatabase enters the
        /// 480–600 block next.
        /// </summary>
        private void UpdateDb_470_480(out int iDbVersion)
        {
            DbConnection oDbConn = null;
            DbCommand oDbCmd = null;
            try
            {
                oDbConn = new SQLiteConnection("Data Source=" + Path.GetFullPath(_strDatabaseDir + ";Connect Timeout=0"));
                oDbConn.Open();

                oDbCmd = oDbConn.CreateCommand();
                // SQLite accepts ADD COLUMN with NOT NULL only when a non-null default is given;
                // existing rows receive 0.
                oDbCmd.CommandText = "ALTER TABLE Nzb ADD COLUMN [Nzb_HasWarning] BOOLEAN NOT NULL DEFAULT 0";
                oDbCmd.ExecuteNonQuery();
            }
            catch (Exception)
            {
            }
            finally
            {
                // The out value is set in finally, so it is assigned whether or not the ALTER
                // succeeded, which lets UpgradeDatabase continue past a column that already
                // exists.
                iDbVersion = 480;
                oDbCmd = null;
                oDbConn.Close();
                oDbConn = null;
            }
        }
        /// <summary>
        /// Adds the three colour columns that GetAllServers reads into Color, then reports 610.
        /// </summary>
        private void UpdateDb_480_610(out int iDbVersion)
        {
            DbConnection oDbConn = null;
            DbCommand oDbCmd = null;
            try
            {
                oDbConn = new SQLiteConnection("Data Source=" + Path.GetFullPath(_strDatabaseDir + ";Connect Timeout=0"));
                oDbConn.Open();

                oDbCmd = oDbConn.CreateCommand();
                // All three ALTERs share one try, so if the first one throws, the green and blue
                // columns are not added in this run, yet 610 is still reported.
                oDbCmd.CommandText = "ALTER TABLE Server ADD COLUMN [ser_colorred] INTEGER DEFAULT '0' NOT NULL";
                oDbCmd.ExecuteNonQuery();
                oDbCmd.CommandText = "ALTER TABLE Server ADD COLUMN [ser_colorgreen] INTEGER DEFAULT '0' NOT NULL";
                oDbCmd.ExecuteNonQuery();
                oDbCmd.CommandText = "ALTER TABLE Server ADD COLUMN [ser_colorblue] INTEGER DEFAULT '0' NOT NULL";
                oDbCmd.ExecuteNonQuery();
            }
            catch (Exception)
            {
            }
            finally
            {
                // 610 is the value the next block in UpgradeDatabase tests for exactly.
                iDbVersion = 610;
                oDbCmd = null;
                oDbConn.Close();
                oDbConn = null;
            }
        }
        /// <summary>
        /// Adds the two auto-import settings that GetAppConfiguration reads, then reports 620.
        /// </summary>
        private void UpdateDb_610_620(out int iDbVersion)
        {
            DbConnection oDbConn = null;
            DbCommand oDbCmd = null;
            try
            {
                oDbConn = new SQLiteConnection("Data Source=" + Path.GetFullPath(_strDatabaseDir + ";Connect Timeout=0"));
                oDbConn.Open();

                oDbCmd = oDbConn.CreateCommand();
                // Both inserts run in one BEGIN…END batch. conf_label is UNIQUE, so on a database
                // that already has either label the batch throws and the catch hides it.
                oDbCmd.CommandText = "BEGIN;";
                // The default path is built exactly as in CreateDatabase, so upgraded and new
                // databases hold the same value.
                oDbCmd.CommandText += "INSERT INTO Configuration VALUES (null,'autoimportdir','" + Environment.GetFolderPath(Environment.SpecialFolder.Personal).Replace("'", "''")
                    + Path.DirectorySeparatorChar + FormCyveTia._strAppTitle + Path.DirectorySeparatorChar + "AUTOIMPORT');";
                oDbCmd.CommandText += "INSERT INTO Configuration VALUES (null,'autoimportenabled','false');";
                oDbCmd.CommandText += "END;";
                oDbCmd.ExecuteNonQuery();
            }
            catch (Exception)
            {
            }
            finally
            {
                // 620 makes UpgradeDatabase run UpdateDb_620_640 next.
                iDbVersion = 620;
                oDbCmd = null;
                oDbConn.Close();
                oDbConn = null;
            }          


        }
        /// <summary>
        /// Adds the two tray-icon settings as separate inserts, then reports 640.
        /// </summary>
        private void UpdateDb_620_640(out int iDbVersion)
        {
            DbConnection oDbConn = null;
            DbCommand oDbCmd = null;
            try
            {
                oDbConn = new SQLiteConnection("Data Source=" + Path.GetFullPath(_strDatabaseDir + ";Connect Timeout=0"));
                oDbConn.Open();

                oDbCmd = oDbConn.CreateCommand();  
                // Each insert runs on its own, but both share one try, so if the first label
                // already exists the second insert is skipped.
                oDbCmd.CommandText = "INSERT INTO Configuration VALUES (null,'cyvetiaremainsicon','false');";
                oDbCmd.ExecuteNonQuery();
                oDbCmd.CommandText = "INSERT INTO Configuration VALUES (null,'cyvetiaiconized','true');";
                oDbCmd.ExecuteNonQuery();
            }
            catch (Exception)
            {
            }
            finally
            {
                iDbVersion = 640;
                oDbCmd = null;
                oDbConn.Close();
                oDbConn = null;
            }                        
        }
        /// <summary>
        /// Creates the DownloadCategories table used by the category methods, then reports 710.
        /// </summary>
        private void UpdateDb_640_710(out int iDbVersion)
        {
            DbConnection oDbConn = null;
            DbCommand oDbCmd = null;
            try
            {
                oDbConn = new SQLiteConnection("Data Source=" + Path.GetFullPath(_strDatabaseDir + ";Connect Timeout=0"));
                oDbConn.Open();

                // Création de la table DownloadCategories
                oDbCmd = oDbConn.CreateCommand();
                // CREATE TABLE without IF NOT EXISTS throws when the table is present; the empty
                // catch absorbs that and 710 is still reported.
                oDbCmd.CommandText = "CREATE TABLE [DownloadCategories] ("
                                    + "[dlcat_id] INTEGER NOT NULL PRIMARY KEY AUTOINCREMENT,"
                                    + "[dlcat_label] VARCHAR(128) NOT NULL,"
                                    + "[dlcat_path] VARCHAR(512) NOT NULL)";
                oDbCmd.ExecuteNonQuery();
            }
            catch (Exception)
            {
            }
            finally
            {
                iDbVersion = 710;
                oDbCmd = null;
                oDbConn.Close();
                oDbConn = null;
            }
        }
        /// <summary>
        /// Adds the downloaded-bytes counter columns to Server and stamps every existing server
        /// with the time of the upgrade as its counting start, then reports 712.
        /// </summary>
        private void UpdateDb_710_712(out int iDbVersion)
        {
            DbConnection oDbConn = null;
            DbCommand oDbCmd = null;
            try
            {
                oDbConn = new SQLiteConnection("Data Source=" + Path.GetFullPath(_strDatabaseDir + ";Connect Timeout=0"));
                oDbConn.Open();

                // Ajout des colonnes de comptage des octets téléchargés
                oDbCmd = oDbConn.CreateCommand();
                // A text column with default '0'. BytesDownloaded is a UInt64 read back with
                // Convert.ToUInt64.
                oDbCmd.CommandText = "ALTER TABLE Server ADD COLUMN [ser_bytesdownloaded] VARCHAR(128) DEFAULT '0' NOT NULL";
                oDbCmd.ExecuteNonQuery();
                // No default is given, so existing rows hold NULL until the loop below fills them
                // in.
                oDbCmd.CommandText = "ALTER TABLE Server ADD COLUMN [ser_startdatebytesdownloaded] TIMESTAMP";
                oDbCmd.ExecuteNonQuery();

                // Initialisation de la date start dl bytes
                ArrayList arrServeurs = this.GetAllServers();
                // GetAllServers opens its own connection and selects the two columns just added,
                // so it has to run after the ALTERs. Called earlier, its SELECT would fail inside
                // its own catch and this loop would see an empty list.
                DateTime dtNow = DateTime.Now;
                // Every server gets the same timestamp, taken once before the loop.
                foreach (CServer oServer in arrServeurs)
                {
                    // The yyyy-MM-dd HH:mm:ss text is the same form that InsertNewServer and
                    // ResetServerCounter write, and that GetDateTime reads back.
                    oDbCmd.CommandText = "UPDATE Server SET ser_startdatebytesdownloaded='" + dtNow.ToString("yyyy-MM-dd HH:mm:ss") + "' WHERE ser_id=" + oServer.Id;
                    oDbCmd.ExecuteNonQuery();
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                iDbVersion = 712;
                oDbCmd = null;
                oDbConn.Close();
                oDbConn = null;
            }
        }
        /// <summary>
        /// Creates the Batch_Post table that SaveBatchPost and LoadBatchPost use, then reports 751.
        /// </summary>
        private void UpdateDb_712_751(out int iDbVersion)
        {
            DbConnection oDbConn = null;
            DbCommand oDbCmd = null;
            try
            {
                oDbConn = new SQLiteConnection("Data Source=" + Path.GetFullPath(_strDatabaseDir + ";Connect Timeout=0"));
                oDbConn.Open();

                // Création de la table Batch_Post
                oDbCmd = oDbConn.CreateCommand();
                oDbCmd.CommandText = "CREATE TABLE [Batch_Post] ("
                                    + "[Batp_Blob] BLOB NOT NULL)";
                oDbCmd.ExecuteNonQuery();
            }
            catch (Exception)
            {
            }
            finally
            {
                // 751 is the exact value the next block of UpgradeDatabase tests for.
                iDbVersion = 751;
                oDbCmd = null;
                oDbConn.Close();
                oDbConn = null;
            }
        }
        /// <summary>
        /// Adds the update-check setting and reports 800, not the number in its name, so
        /// UpgradeDatabase next enters the 800–819 block.
        /// </summary>
        private void UpdateDb_751_780(out int iDbVersion)
        {
            DbConnection oDbConn = null;
            DbCommand oDbCmd = null;
            try
            {
                oDbConn = new SQLiteConnection("Data Source=" + Path.GetFullPath(_strDatabaseDir + ";Connect Timeout=0"));
                oDbConn.Open();
                oDbCmd = oDbConn.CreateCommand();
                // If checkforcyvetiaupdates already exists, the UNIQUE label makes this insert
                // fail silently; GetAppConfiguration then keeps whatever value is stored.
                oDbCmd.CommandText = "INSERT INTO Configuration VALUES (null,'checkforcyvetiaupdates','true')";
                oDbCmd.ExecuteNonQuery();
            }
            catch (Exception)
            {
            }
            finally
            {
                iDbVersion = 800;
                oDbCmd = null;
                oDbConn.Close();
                oDbConn = null;
            }
        }
        /// <summary>
        /// Adds two settings read by GetAppConfiguration, then reports 820.
        /// </summary>
        private void UpdateDb_800_820(out int iDbVersion)
        {
            DbConnection oDbConn = null;
            DbCommand oDbCmd = null;
            try
            {
                oDbConn = new SQLiteConnection("Data Source=" + Path.GetFullPath(_strDatabaseDir + ";Connect Timeout=0"));
                oDbConn.Open();
                oDbCmd = oDbConn.CreateCommand();
                // Both inserts share one try, so a failure on the first skips the second.
                oDbCmd.CommandText = "INSERT INTO Configuration VALUES (null,'cyvetiaiconizedatstartup','false')";
                oDbCmd.ExecuteNonQuery();
                oDbCmd.CommandText = "INSERT INTO Configuration VALUES (null,'checkopenextractinfolder','true')";
                oDbCmd.ExecuteNonQuery();
            }
            catch (Exception)
            {
            }
            finally
            {
                iDbVersion = 820;
                oDbCmd = null;
                oDbConn.Close();
                oDbConn = null;
            }
        }
        /// <summary>
        /// Creates the Favoris table read by GetFavoris, then reports 830.
        /// </summary>
        private void UpdateDb_820_830(out int iDbVersion)
        {
            DbConnection oDbConn = null;
            DbCommand oDbCmd = null;
            try
            {
                oDbConn = new SQLiteConnection("Data Source=" + Path.GetFullPath(_strDatabaseDir + ";Connect Timeout=0"));
                oDbConn.Open();

                // Création de la table Favoris
                oDbCmd = oDbConn.CreateCommand();
                oDbCmd.CommandText = "CREATE TABLE [Favoris] ("
                                    + "[fav_id] INTEGER DEFAULT '1' NOT NULL PRIMARY KEY AUTOINCREMENT," 
                                    + "[fav_label] VARCHAR(128) NOT NULL," 
                                    + "[fav_value] VARCHAR(1024) NOT NULL)";
                oDbCmd.ExecuteNonQuery();
            }
            catch (Exception)
            {
            }
            finally
            {
                iDbVersion = 830;
                oDbCmd = null;
                oDbConn.Close();
                oDbConn = null;
            }
        }
        /// <summary>
        /// Adds the storelogs setting, which InsertLog checks before writing, then reports 860.
        /// </summary>
        private void UpdateDb_830_860(out int iDbVersion)
        {
            DbConnection oDbConn = null;
            DbCommand oDbCmd = null;
            try
            {
                oDbConn = new SQLiteConnection("Data Source=" + Path.GetFullPath(_strDatabaseDir + ";Connect Timeout=0"));
                oDbConn.Open();
                oDbCmd = oDbConn.CreateCommand();
                oDbCmd.CommandText = "INSERT INTO Configuration VALUES (null,'storelogs','true')";
                oDbCmd.ExecuteNonQuery();
            }
            catch (Exception)
            {
            }
            finally
            {
                iDbVersion = 860;
                oDbCmd = null;
                oDbConn.Close();
                oDbConn = null;
            }
        }
        /// <summary>
        /// Adds the tooltip and storenzb settings, then reports 870. storenzb gates
        /// UpdateNzbDateDownloadEnded and InsertLog.
        /// </summary>
        private void UpdateDb_860_870(out int iDbVersion)
        {
            DbConnection oDbConn = null;
            DbCommand oDbCmd = null;
            try
            {
                oDbConn = new SQLiteConnection("Data Source=" + Path.GetFullPath(_strDatabaseDir + ";Connect Timeout=0"));
                oDbConn.Open();
                oDbCmd = oDbConn.CreateCommand();
                // Both inserts share one try, so if displaytooltip already exists, storenzb is not
                // added in this run.
                oDbCmd.CommandText = "INSERT INTO Configuration VALUES (null,'displaytooltip','true')";
                oDbCmd.ExecuteNonQuery();
                oDbCmd.CommandText = "INSERT INTO Configuration VALUES (null,'storenzb','true')";
                oDbCmd.ExecuteNonQuery();
            }
            catch (Exception)
            {
            }
            finally
            {
                iDbVersion = 870;
                oDbCmd = null;
                oDbConn.Close();
                oDbConn = null;
            }
        }

        /// <summary>
        /// Initialiser la base de données
        /// </summary>
        /// <returns>Retourne true si la base existe déjà</returns>
        public bool InitializeDatabase()
        {
            // Si le fichier n'existe pas on le crée
            if (!File.Exists(Path.GetFullPath(_strDatabaseDir)))
            {

                // Installed case: before creating anything, the method prefers a database file
                // already sitting beside the executable.
                if (FormCyveTia._bIsAppliPortable == false)
                {
                    try
                    {
                        // CreateDirectory does nothing if the folder exists. Any failure is
                        // ignored here and shows up later when the copy or the file creation is
                        // attempted.
                        Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + Path.AltDirectorySeparatorChar + CManageDatabase._strDatabaseFolder);
                    }
                    catch (Exception)
                    {
                    }

                    try
                    {
                        // A database file beside the executable is copied into the common folder,
                        // overwriting, and the method then returns true as if the database had
                        // already existed, so the copied file is not given a schema here.
                        if (File.Exists( Path.GetFullPath (_strExeDir + Path.AltDirectorySeparatorChar + _strDatabaseFile )) == true)
                        {
                            File.Copy( Path.GetFullPath(_strExeDir + Path.AltDirectorySeparatorChar + _strDatabaseFile), Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData)
                                + Path.AltDirectorySeparatorChar + CManageDatabase._strDatabaseFolder + Path.AltDirectorySeparatorChar + _strDatabaseFile, true );
                        }
                        else
                        {
                            // With no file to copy, an empty SQLite file is created and the full
                            // schema and default rows are written.
                            SQLiteConnection.CreateFile(Path.GetFullPath(_strDatabaseDir));
                            this.CreateDatabase();
                            return false;
                        }
                    }
                    catch (Exception)
                    {
                        // Any exception from the copy, or from the first attempt at creating the
                        // file, lands here. The file is created again (overwriting whatever
                        // exists) and the schema is rebuilt; an exception from this second attempt
                        // reaches the caller.
                        SQLiteConnection.CreateFile(Path.GetFullPath(_strDatabaseDir));
                        this.CreateDatabase();
                        return false;
                    }
                }
                else
                {
                    // Portable case: there is no copy step, only file creation and the schema.
                    SQLiteConnection.CreateFile(Path.GetFullPath(_strDatabaseDir));
                    this.CreateDatabase();
                    return false;
                }
            }
            // true means the file already existed. Its schema is not checked here; upgrades are
            // handled separately by CheckUpgradeDatabaseIsNeeded and UpgradeDatabase.
            return true;
        }

        /// <summary>
        /// Nettoyer le fichier de base de données
        /// </summary>
        public void CleanDatabase()
        {
            DbConnection oDbConn = null;
            DbCommand oDbCmd = null;
            try
            {
                oDbConn = new SQLiteConnection("Data Source=" + Path.GetFullPath(_strDatabaseDir + ";Connect Timeout=0"));
                oDbConn.Open();

                // Requête vacuum
                oDbCmd = oDbConn.CreateCommand();
                // VACUUM rewrites the database file to reclaim free pages. Any failure, for
                // example a lock held by another connection, is swallowed.
                oDbCmd.CommandText = "VACUUM";
                oDbCmd.ExecuteNonQuery();
            }
            catch (Exception)
            {
            }
            finally
            {
                oDbCmd = null;
                oDbConn.Close();
                oDbConn = null;
            }

        }

        #region Methodes Table Groups

        /// <summary>
        /// Enregistrer la liste de groupes
        /// </summary>
        /// <param name="tabGroups"></param>
        /// <param name="iServerId">Id du serveur des groupes</param>
        public void SaveGroups(String[] tabGroups, int iServerId)
        {
            // A null or empty list returns before the table is touched, so the groups already
            // stored are kept.
            if (tabGroups == null || tabGroups.Length == 0)
            {
                return;
            }

            DbConnection oDbConn = null;
            DbCommand oDbCmd = null;

            try
            {
                oDbConn = new SQLiteConnection("Data Source=" + Path.GetFullPath(_strDatabaseDir + ";Connect Timeout=0"));
                oDbConn.Open();

                oDbCmd = oDbConn.CreateCommand();

                // Nettoyage de la table
                oDbCmd.CommandText = "DELETE FROM Groups";
                // The delete has no WHERE clause, so groups stored for every server are removed,
                // not only those of iServerId.
                oDbCmd.ExecuteNonQuery();

                // Inserts are accumulated into BEGIN…END batches so each group of rows commits in
                // a single transaction.
                StringBuilder oSbRequete = new StringBuilder();
                oSbRequete.Append("BEGIN;");
                for (int i = 0; i < tabGroups.Length; i++)
                {
                    // gro_server_id receives the server's id. Apostrophes are
                    // doubled for SQL.
                    oSbRequete.Append("INSERT INTO Groups VALUES (" + iServerId + ",'" + tabGroups[i].Replace("'", "''") + "',null,null,null);");

                    // The batch is flushed after every 601 inserts. With 1500 groups, flushes
                    // happen after the 601st and the 1202nd names, and the remaining 298 are sent
                    // by the block after the loop.
                    if ((i + 1) % 601 == 0)
                    {
                        oSbRequete.Append("END;");
                        oDbCmd.CommandText = oSbRequete.ToString();
                        oDbCmd.ExecuteNonQuery();
                        oSbRequete = new StringBuilder();
                        oSbRequete.Append("BEGIN;");
                    }
                }
                // "BEGIN;" is exactly 6 characters, so a longer buffer means at least one INSERT
                // is waiting. With exactly 1202 groups, the buffer holds only "BEGIN;" after the
                // loop and nothing more is sent.
                if (oSbRequete.ToString().Length > 6)
                {
                    oSbRequete.Append("END;");
                    oDbCmd.CommandText = oSbRequete.ToString();
                    oDbCmd.ExecuteNonQuery();
                }
            }
            catch (Exception)
            {
                // Returning from the catch still runs finally, so the connection is closed.
                // Batches already committed stay in the table.
                return;
            }
            finally
            {
                oDbCmd = null;
                oDbConn.Close();
                oDbConn = null;
            }
        }

        /// <summary>
        /// Retourner la liste des groupes
        /// </summary>
        /// <returns>Retourner la liste des groupes</returns>
        public String[] LoadGroups()
        {
            DbConnection oDbConn = null;
            DbCommand oDbCmd = null;
            DbDataReader oDbReader = null;

            String[] tabGroupsRetour = null;

            try
            {
                oDbConn = new SQLiteConnection("Data Source=" + Path.GetFullPath(_strDatabaseDir + ";Connect Timeout=0"));
                oDbConn.Open();

                // Requête des groupes
                oDbCmd = oDbConn.CreateCommand();

                // Requête
                oDbCmd.CommandText = "TYPES INT;SELECT COUNT(*) FROM Groups";
                // The TYPES INT prefix is a System.Data.SQLite directive that types the result
                // column, so ExecuteScalar yields an Int32 that the (int) unboxing cast accepts.
                int iNbGroups = (int)oDbCmd.ExecuteScalar();

                // No groups gives null, not an empty array; a failure anywhere also leaves the
                // result null or partly filled.
                if (iNbGroups == 0)
                {
                    return tabGroupsRetour;
                }

                // The array is sized from the count taken just before, and the reader then fills
                // it in table order.
                tabGroupsRetour = new String[iNbGroups];
                oDbCmd.CommandText = "SELECT gro_name FROM Groups";
                oDbReader = oDbCmd.ExecuteReader();
                int i = 0;
                while (oDbReader.Read())
                {
                    tabGroupsRetour[i++] = oDbReader.GetString(0);
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                if (null != oDbReader)
                    oDbReader.Close();
                oDbCmd = null;
                oDbConn.Close();
                oDbConn = null;
            }

            // Callers must handle null, which this method returns both for an empty table and when
            // the count query fails.
            return tabGroupsRetour;
        }

        #endregion

        #region Methodes Table Language

        /// <summary>
        /// Retourner la liste des language (key : lib langue, value : code)
        /// </summary>
        public Hashtable GetLanguages()
        {
            DbConnection oDbConn = null;
            DbCommand oDbCmd = null;
            DbDataReader oDbReader = null;
            Hashtable oLangues = new Hashtable();

            try
            {
                oDbConn = new SQLiteConnection("Data Source=" + Path.GetFullPath(_strDatabaseDir + ";Connect Timeout=0"));
                oDbConn.Open();

                // Requête des languages
                oDbCmd = oDbConn.CreateCommand();

                // Requête
                oDbCmd.CommandText = "SELECT lang_code,lang_label FROM Language";
                
                // Both columns are read as strings, so the Hashtable is keyed by display label.
                oDbReader = oDbCmd.ExecuteReader();
                while (oDbReader.Read())
                {
                    // Key is the label and value is the code, for example French maps to fr-FR.
                    // lang_label is UNIQUE, so Add does not see a duplicate key.
                    oLangues.Add(oDbReader.GetString(1), oDbReader.GetString(0));
                }
                oDbReader.Close();
            }
            catch (Exception)
            {
            }
            finally
            {
                if (null != oDbReader)
                    oDbReader.Close();
                oDbCmd = null;
                oDbConn.Close();
                oDbConn = null;
            }
            // An empty Hashtable, never null, is returned when the table is empty or the query
            // fails.
            return oLangues;
        }


        #endregion

        #region Methodes Table Favoris


        /// <summary>
        /// Retourner la liste des favoris
        /// </summary>
        public ArrayList GetFavoris()
        {
            DbConnection oDbConn = null;
            DbCommand oDbCmd = null;
            DbDataReader oDbReader = null;
            ArrayList arrFavoris = new ArrayList();

            try
            {
                oDbConn = new SQLiteConnection("Data Source=" + Path.GetFullPath(_strDatabaseDir + ";Connect Timeout=0"));
                oDbConn.Open();

                // Requête des favoris
                oDbCmd = oDbConn.CreateCommand();

                // Requête
                oDbCmd.CommandText = "SELECT fav_label,fav_value FROM Favoris ORDER BY fav_label";

                // Rows come back ordered by fav_label. fav_id is not read, so the returned objects
                // carry only label and value.
                oDbReader = oDbCmd.ExecuteReader();
                while (oDbReader.Read())
                {
                    String strKey = oDbReader.GetString(0);
                    String strvalue = oDbReader.GetString(1);
                    // Each row becomes a CFavoris built from its label and value, and the list
                    // keeps the query's label order.
                    CFavoris favori = new CFavoris(strKey, strvalue);
                    arrFavoris.Add(favori);
                }
                oDbReader.Close();
            }
            catch (Exception)
            {
            }
            finally
            {
                if (null != oDbReader)
                    oDbReader.Close();
                oDbCmd = null;
                oDbConn.Close();
                oDbConn = null;
            }
            // Never null: the list is empty when the table is empty or the query fails.
            return arrFavoris;
        }

        /// <summary>
        /// Ajouter un favori
        /// </summary>
        /// <param name="oFavori">le favori a ajouter</param>
        public void AddFavori(CFavoris oFavori)
        {
            // A null favourite is ignored without touching the database.
            if (oFavori == null)
            {
                return;
            }

            DbConnection oDbConn = null;
            DbCommand oDbCmd = null;
            try
            {
                oDbConn = new SQLiteConnection("Data Source=" + Path.GetFullPath(_strDatabaseDir + ";Connect Timeout=0"));
                oDbConn.Open();

                oDbCmd = oDbConn.CreateCommand();
                // fav_id is given as null so AUTOINCREMENT assigns it. Label and value are escaped
                // by doubling apostrophes.
                oDbCmd.CommandText = "INSERT INTO Favoris VALUES (null,'" + oFavori.Label.Replace("'", "''") + "','" + oFavori.Value.Replace("'", "''") + "')";

                oDbCmd.ExecuteNonQuery();
            }
            catch (Exception)
            {
            }
            finally
            {
                oDbCmd = null;
                oDbConn.Close();
                oDbConn = null;
            }
        }

        /// <summary>
        /// Remplacer la liste des favoris
        /// </summary>
        /// <param name="arrFavoris">Liste des favoris</param>
        public void SetFavorisList(ArrayList arrFavoris)
        {
            // A null list leaves the table untouched, but an empty list clears it, because the
            // delete runs before the loop.
            if (arrFavoris == null)
            {
                return;
            }

            DbConnection oDbConn = null;
            DbCommand oDbCmd = null;
            try
            {
                oDbConn = new SQLiteConnection("Data Source=" + Path.GetFullPath(_strDatabaseDir + ";Connect Timeout=0"));
                oDbConn.Open();

                oDbCmd = oDbConn.CreateCommand();
                // All favourites are removed first, and the list is then written in its own order.
                oDbCmd.CommandText = "DELETE FROM Favoris";
                oDbCmd.ExecuteNonQuery();

                // Each insert runs on its own, outside a transaction. An element that is not a
                // CFavoris makes the cast throw, and the favourites inserted before it stay in the
                // table.
                for (int i = 0; i < arrFavoris.Count; i++)
                {
                    oDbCmd.CommandText = "INSERT INTO Favoris VALUES (null,'" + ((CFavoris)arrFavoris[i]).Label.Replace("'", "''") + "','" 
                        + ((CFavoris)arrFavoris[i]).Value.Replace("'","''") + "')";
                    oDbCmd.ExecuteNonQuery();
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                oDbCmd = null;
                oDbConn.Close();
                oDbConn = null;
            }
        }


        #endregion

        #region Methodes Table Configuration

        /// <summary>
        /// Récupérer la configuration de la base de données
        /// </summary>
        public void GetAppConfiguration()
        {
            DbConnection oDbConn = null;
            DbCommand oDbCmd = null;
            DbDataReader oDbReader = null;

            try
            {
                oDbConn = new SQLiteConnection("Data Source=" + Path.GetFullPath(_strDatabaseDir + ";Connect Timeout=0"));
                oDbConn.Open();

                // Requête liste des config
                oDbCmd = oDbConn.CreateCommand();
                // No ORDER BY is used, so rows arrive in table order, and each recognised label
                // overwrites the matching property of the shared CCyveTiaConfigurationDB instance.
                oDbCmd.CommandText = "SELECT conf_label,conf_value FROM Configuration";

                oDbReader = oDbCmd.ExecuteReader();
                // Labels are lowercased before comparison and unknown labels are ignored. A value
                // that Boolean.Parse or Int32.Parse rejects throws, ending the loop: settings read
                // before it keep their new values, and later rows are not applied.
                while (oDbReader.Read())
                {
                    // Maj des variable de session
                    String strLabel = oDbReader.GetString(0);
                    String strValue = oDbReader.GetString(1);

                    // Each branch lowercases the label again, so matching does not depend on how
                    // the label was cased when it was written.
                    if (strLabel.ToLower().Equals("language"))
                    {
                        CCyveTiaConfigurationDB.getInstance().Language = strValue;
                    }

                        // Variables de configuration des dossiers
                    else if (strLabel.ToLower().Equals("cachedir"))
                    {
                        CCyveTiaConfigurationDB.getInstance().CacheDir = strValue;
                    }
                    else if (strLabel.ToLower().Equals("downloaddir"))
                    {
                        CCyveTiaConfigurationDB.getInstance().DownloadDir = strValue;
                    }
                    else if (strLabel.ToLower().Equals("extracteddir"))
                    {
                        CCyveTiaConfigurationDB.getInstance().ExtractedDir = strValue;
                    }
                    else if (strLabel.ToLower().Equals("autoimportdir"))
                    {
                        CCyveTiaConfigurationDB.getInstance().AutoImportDir = strValue;
                    }
                    else if (strLabel.ToLower().Equals("autoimportenabled"))
                    {
                        // Boolean.Parse accepts true or false in any letter case with surrounding
                        // spaces removed by Trim; anything else throws into the catch.
                        CCyveTiaConfigurationDB.getInstance().AutoImportEnabled = Boolean.Parse(strValue.Trim());
                    }
                        
                        // Variables de configuration des téléchargement
                    else if (strLabel.ToLower().Equals("separatedownloadfolders"))
                    {
                        CCyveTiaConfigurationDB.getInstance().SeparateFolders = Boolean.Parse(strValue.Trim());
                    }
                    else if (strLabel.ToLower().Equals("bandwidthlimit"))
                    {
                        // Int32.Parse is given the text without Trim, so a value with leading or
                        // trailing spaces is handled by Int32.Parse's own rules.
                        CCyveTiaConfigurationDB.getInstance().BandwidthLimit = Int32.Parse(strValue);
                    }
                    else if (strLabel.ToLower().Equals("autodeletedownloadfolder"))
                    {
                        CCyveTiaConfigurationDB.getInstance().AutoDelDlFolder = Boolean.Parse(strValue.Trim());
                    }
                    else if (strLabel.ToLower().Equals("autopar2unrar"))
                    {
                        CCyveTiaConfigurationDB.getInstance().AutoPar2Unrar = Boolean.Parse(strValue.Trim());
                    }
                    else if (strLabel.ToLower().Equals("autodelcompletedownloadsfrombatch"))
                    {
                        CCyveTiaConfigurationDB.getInstance().AutoDelCompleteDlFromBatchList = Boolean.Parse(strValue.Trim());
                    }
                    else if (strLabel.ToLower().Equals("askforconfirmationbeforeleaving"))
                    {
                        CCyveTiaConfigurationDB.getInstance().AskForConfirmationBeforeLeaving = Boolean.Parse(strValue.Trim());
                    }
                    else if (strLabel.ToLower().Equals("cyvetiaremainsicon"))
                    {
                        CCyveTiaConfigurationDB.getInstance().CyveTiaRemainsIcon = Boolean.Parse(strValue.Trim());
                    }
                    else if (strLabel.ToLower().Equals("cyvetiaiconized"))
                    {
                        CCyveTiaConfigurationDB.getInstance().CyveTiaIconized = Boolean.Parse(strValue.Trim());
                    }
                    else if (strLabel.ToLower().Equals("cyvetiaiconizedatstartup"))
                    {
                        CCyveTiaConfigurationDB.getInstance().CyveTiaIconizedAtStartup = Boolean.Parse(strValue.Trim());
                    }  
                    else if (strLabel.ToLower().Equals("extensionstodeleteafterdl"))
                    {
                        CCyveTiaConfigurationDB.getInstance().ExtensionsToDeleteAfterDl = strValue;
                    }
                    else if (strLabel.ToLower().Equals("smartdownload"))
                    {
                        CCyveTiaConfigurationDB.getInstance().SmartDownload = Boolean.Parse(strValue.Trim());
                    }
                    else if (strLabel.ToLower().Equals("popupbeforeshutdown"))
                    {
                        CCyveTiaConfigurationDB.getInstance().PopupBeforeShutdown = Boolean.Parse(strValue.Trim());
                    }
                    else if (strLabel.ToLower().Equals("connectiontimeout"))
                    {
                        CCyveTiaConfigurationDB.getInstance().ConnectionTimeout = Int32.Parse(strValue);
                    }
                    else if (strLabel.ToLower().Equals("checkforcyvetiaupdates"))
                    {
                        CCyveTiaConfigurationDB.getInstance().CheckCyvetiaUpdate = Boolean.Parse(strValue.Trim());
                    }
                    else if (strLabel.ToLower().Equals("checkopenextractinfolder"))
                    {
                        CCyveTiaConfigurationDB.getInstance().CheckOpenExtractInFolder = Boolean.Parse(strValue.Trim());
                    }

                        // Navigateur WEB
                     else if (strLabel.ToLower().Equals("launchbrowserhomepage"))
                    {
                        // CreateDatabase and the upgrade steps never insert this label or the
                        // browser and remote-control labels below, so these properties change only
                        // once such rows have been written, for example through
                        // UpdateConfigurationParam.
                        CCyveTiaConfigurationDB.getInstance().LaunchBrowserHomePage = Boolean.Parse(strValue.Trim());
                    }
                     else if (strLabel.ToLower().Equals("browserhomepage"))
                     {
                         CCyveTiaConfigurationDB.getInstance().BrowserHomePage = strValue;
                     }

                     // Serveur WEB
                     else if (strLabel.ToLower().Equals("remotecontrolport"))
                     {
                         // Port and timeout values are parsed as integers; a non-numeric value
                         // stops the loop just as a bad boolean does.
                         CCyveTiaConfigurationDB.getInstance().RemoteServerPort = Int32.Parse(strValue);
                     }
                     else if (strLabel.ToLower().Equals("remotecontroltimeout"))
                     {
                         CCyveTiaConfigurationDB.getInstance().RemoteServerTimeout = Int32.Parse(strValue);
                     }
                     else if (strLabel.ToLower().Equals("remotecontrolissecured"))
                     {
                         CCyveTiaConfigurationDB.getInstance().RemoteServerIsSecured = Boolean.Parse(strValue.Trim());
                     }
                     else if (strLabel.ToLower().Equals("remotecontrolp12path"))
                     {
                         CCyveTiaConfigurationDB.getInstance().RemoteServerP12Path = strValue;
                     }
                     else if (strLabel.ToLower().Equals("remotecontrolp12password"))
                     {
                         CCyveTiaConfigurationDB.getInstance().RemoteServerP12Password = strValue;
                     }
                     else if (strLabel.ToLower().Equals("remotecontrollogin"))
                     {
                         CCyveTiaConfigurationDB.getInstance().RemoteServerLogin = strValue;
                     }
                     else if (strLabel.ToLower().Equals("remotecontrolpassword"))
                     {
                         CCyveTiaConfigurationDB.getInstance().RemoteServerPwd = strValue;
                     }
                     else if (strLabel.ToLower().Equals("remotecontrolwebservertostart"))
                     {
                         CCyveTiaConfigurationDB.getInstance().WebServerToStart = Boolean.Parse(strValue.Trim());
                     }

                    // Logs
                     else if (strLabel.ToLower().Equals("storelogs"))
                     {
                         CCyveTiaConfigurationDB.getInstance().StoreLogs = Boolean.Parse(strValue.Trim());
                     }

                    // Nzb
                     else if (strLabel.ToLower().Equals("storenzb"))
                     {
                         CCyveTiaConfigurationDB.getInstance().StoreNzb = Boolean.Parse(strValue.Trim());
                     }

                    // Tooltip download window content
                     else if (strLabel.ToLower().Equals("displaytooltip"))
                     {
                         CCyveTiaConfigurationDB.getInstance().DisplayTooltip = Boolean.Parse(strValue.Trim());
                     }
                        
                }
                // The reader is closed here on success; finally closes it again only when an
                // exception skipped this line.
                oDbReader.Close();
            }
            catch (Exception)
            {
            }
            finally
            {
                if (null != oDbReader)
                    oDbReader.Close();
                oDbCmd = null;
                oDbConn.Close();
                oDbConn = null;
            }
        }

        /// <summary>
        /// Mettre à jour une valeur de la table configuration
        /// </summary>
        /// <param name="strLabel">Label</param>
        /// <param name="strValue">Valeur</param>
        public void UpdateConfigurationParam(String strLabel, String strValue)
        {
            DbConnection oDbConn = null;
            DbCommand oDbCmd = null;
            try
            {
                oDbConn = new SQLiteConnection("Data Source=" + Path.GetFullPath(_strDatabaseDir + ";Connect Timeout=0"));
                oDbConn.Open();

                // Requête supression si le param existe
                oDbCmd = oDbConn.CreateCommand();
                // Deleting the old row first turns the insert below into an insert-or-replace,
                // since conf_label is UNIQUE; each update therefore gets a new conf_id.
                oDbCmd.CommandText = "DELETE FROM Configuration WHERE conf_label='" + strLabel.Replace("'", "''") + "'";
                oDbCmd.ExecuteNonQuery();

                // Label and value are both escaped by doubling apostrophes. The delete and the
                // insert are separate statements with no transaction around them.
                oDbCmd.CommandText = "INSERT INTO Configuration VALUES (null,'" + strLabel.Replace("'", "''") + "','" + strValue.Replace("'", "''") + "')";
                oDbCmd.ExecuteNonQuery();
            }
            catch (Exception)
            {
            }
            finally
            {
                oDbCmd = null;
                oDbConn.Close();
                oDbConn = null;
            }
        }


        #endregion

        #region Methodes Table DownloadCategories

        /// <summary>
        /// Supprimer toutes les catégorie de téléchargement
        /// </summary>
        public void DeleteDownloadCategories()
        {
            DbConnection oDbConn = null;
            DbCommand oDbCmd = null;
            try
            {
                oDbConn = new SQLiteConnection("Data Source=" + Path.GetFullPath(_strDatabaseDir + ";Connect Timeout=0"));
                oDbConn.Open();

                oDbCmd = oDbConn.CreateCommand();
                // Every category is removed. The schema has no link from other tables, so nothing
                // else is deleted along with them.
                oDbCmd.CommandText = "DELETE FROM DownloadCategories";
                oDbCmd.ExecuteNonQuery();
            }
            catch (Exception)
            {
            }
            finally
            {
                oDbCmd = null;
                oDbConn.Close();
                oDbConn = null;
            }

        }

        /// <summary>
        /// Ajouter une nouvelle catégorie
        /// </summary>
        /// <param name="oCategory"></param>
        public void InsertNewCategory(CDownloadCategory oCategory)
        {
            DbConnection oDbConn = null;
            DbCommand oDbCmd = null;

            try
            {
                oDbConn = new SQLiteConnection("Data Source=" + Path.GetFullPath(_strDatabaseDir + ";Connect Timeout=0"));
                oDbConn.Open();

                // Requête insertion dans DownloadCategories
                oDbCmd = oDbConn.CreateCommand();
                // dlcat_id is passed as null so AUTOINCREMENT assigns it. A null category or a
                // null Label or Path throws into the empty catch and nothing is inserted.
                oDbCmd.CommandText = "INSERT INTO DownloadCategories VALUES (null,'" + oCategory.Label.Replace("'", "''") + "','" + oCategory.Path.Replace("'", "''") + "')";

                oDbCmd.ExecuteNonQuery();
            }
            catch (Exception)
            {
            }
            finally
            {
                oDbCmd = null;
                oDbConn.Close();
                oDbConn = null;
            }
        }
        
        /// <summary>
        /// Retourner la liste des catégories
        /// </summary>
        /// <returns></returns>
        public ArrayList GetAllCategories()
        {
            ArrayList arrCategories = new ArrayList();
            DbConnection oDbConn = null;
            DbCommand oDbCmd = null;
            DbDataReader oDbReader = null;

            try
            {
                oDbConn = new SQLiteConnection("Data Source=" + Path.GetFullPath(_strDatabaseDir + ";Connect Timeout=0"));
                oDbConn.Open();

                // Requête liste des catégories
                oDbCmd = oDbConn.CreateCommand();

                // The three columns are read by position, so their order here must match the
                // GetInt32 and GetString indexes below.
                oDbCmd.CommandText = "SELECT dlcat_id,dlcat_label,dlcat_path FROM DownloadCategories";
                oDbReader = oDbCmd.ExecuteReader();
                while (oDbReader.Read())
                {
                    CDownloadCategory oCategory = new CDownloadCategory();
                    // dlcat_id is INTEGER and read with GetInt32, which throws once an id no
                    // longer fits in 32 bits.
                    oCategory.Id = oDbReader.GetInt32(0);
                    oCategory.Label = oDbReader.GetString(1);
                    oCategory.Path = oDbReader.GetString(2);
                    arrCategories.Add(oCategory);
                }
                oDbReader.Close();
            }
            catch (Exception)
            {
            }
            finally
            {
                if (null != oDbReader)
                    oDbReader.Close();
                oDbCmd = null;
                oDbConn.Close();
                oDbConn = null;
            }
            return arrCategories;
        }

        #endregion

        #region Methodes Table Server

        /// <summary>
        /// Vérifie si le nickname du serveur existe déjà
        /// </summary>
        /// <param name="strNickname">Nickname a vérifier</param>
        /// <returns></returns>
        public bool IsServerExists(String strNickname)
        {
            bool bIsExists = false;

            DbConnection oDbConn = null;
            DbCommand oDbCmd = null;
            DbDataReader oDbReader = null;
            try
            {
                oDbConn = new SQLiteConnection("Data Source=" + Path.GetFullPath(_strDatabaseDir + ";Connect Timeout=0"));
                oDbConn.Open();

                // Requête de comptage des serveurs
                oDbCmd = oDbConn.CreateCommand();

                // Matching uses SQLite's default binary collation, so nicknames differing only in
                // letter case count as different.
                oDbCmd.CommandText = "SELECT COUNT(*) FROM Server WHERE ser_nickname='" + strNickname.Replace("'", "''") + "'";
                oDbReader = oDbCmd.ExecuteReader();
                // COUNT(*) always returns one row, so the Read result is not tested.
                oDbReader.Read();

                // Any failure leaves bIsExists false, so an error reads as a nickname that does
                // not exist yet.
                if (oDbReader.GetInt32(0) > 0)
                {
                    bIsExists = true;
                }
                oDbReader.Close();
            }
            catch (Exception)
            {                
            }
            finally
            {
                if (null != oDbReader)
                    oDbReader.Close();
                oDbCmd = null;
                oDbConn.Close();
                oDbConn = null;
            }
            return bIsExists;
        }

        /// <summary>
        /// Insérer un nouveau serveur dans la base de données
        /// </summary>
        /// <param name="strServerAddress">Adresse du serveur</param>
        /// <param name="iPort">Port</param>
        /// <param name="iNbConn">Nombre de connexions</param>
        /// <param name="strUser">Login</param>
        /// <param name="strPwd">Mot de passe</param>
        /// <param name="strNickname">Surnom du serveur</param>
        /// <param name="bIsSsl">Serveur utilisant SSL ?</param>
        /// <param name="oColor">Couleur associé au serveur</param>
        public void InsertNewServer(String strServerAddress,Int32 iPort,Int32 iNbConn,String strUser,String strPwd,String strNickname,bool bIsSsl,Color oColor)
        {
            DbConnection oDbConn = null;
            DbCommand oDbCmd = null;

            // GetAllServers runs on its own connection before this insert. When it returns an
            // empty list the new server is flagged as default, and that includes the case where
            // GetAllServers failed and returned an empty list.
            int iIsDefault = (this.GetAllServers().Count == 0)?1:0;

            try
            {
                oDbConn = new SQLiteConnection("Data Source=" + Path.GetFullPath(_strDatabaseDir + ";Connect Timeout=0"));
                oDbConn.Open();

                // Requête insertion dans Server
                oDbCmd = oDbConn.CreateCommand();

                // The values are positional and follow the Server column order exactly: id null,
                // address, port, connection count, user, password, nickname, default flag, SSL
                // flag, three colour bytes, byte counter and start date.
                oDbCmd.CommandText = "INSERT INTO Server VALUES (null,'"
                    + strServerAddress.Replace("'", "''") + "'," + iPort + "," + iNbConn + ",";

                // An empty user name is stored as NULL, and GetServerFromNickname and
                // GetAllServers turn NULL back into a null Login.
                if (strUser.Equals(""))
                {
                    oDbCmd.CommandText +="null,";
                }
                else
                {
                    oDbCmd.CommandText += "'" + strUser.Replace("'", "''") + "',";
                }
                // An empty password is stored as NULL. Otherwise the password is stored as the
                // Base64 output of Encrypt, and the nickname and default flag are appended in the
                // same step.
                if (strPwd.Equals(""))
                {
                    oDbCmd.CommandText += "null,'" + strNickname.Replace("'", "''") + "'," + iIsDefault + ",";
                }
                else
                {
                    oDbCmd.CommandText += "'" + this.Encrypt(strPwd).Replace("'","''") + "','" + strNickname.Replace("'", "''") + "'," + iIsDefault + ",";
                }
                // BOOLEAN columns are written as 1 or 0, which GetBoolean reads back.
                if (bIsSsl)
                {
                    oDbCmd.CommandText += "1,";
                }
                else
                {
                    oDbCmd.CommandText += "0,";
                }
                
                // Color components are bytes (0–255) written as integers. The byte counter starts
                // at 0 and the counting start date is the insert time.
                oDbCmd.CommandText += oColor.R + "," + oColor.G + "," + oColor.B + ",0,'"+ DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") +"')";
                oDbCmd.ExecuteNonQuery();
            }
            catch (Exception)
            {
            }
            finally
            {
                oDbCmd = null;
                oDbConn.Close();
                oDbConn = null;
            }
        }

        /// <summary>
        /// Retourner un objet CServer
        /// </summary>
        /// <param name="strNickname">Surnom du serveur</param>
        /// <returns>Retourne un objet CServer</returns>
        public CServer GetServerFromNickname(String strNickname)
        {
            DbConnection oDbConn = null;
            DbCommand oDbCmd = null;
            DbDataReader oDbReader = null;
            CServer oCServer = null;

            try
            {
                oDbConn = new SQLiteConnection("Data Source=" + Path.GetFullPath(_strDatabaseDir + ";Connect Timeout=0"));
                oDbConn.Open();

                // Requête du serveur
                oDbCmd = oDbConn.CreateCommand();
                // The fourteen columns are read by position below, so this list, the one in
                // GetAllServers and the index numbers must stay aligned.
                oDbCmd.CommandText = "SELECT ser_address,ser_port,ser_nbconnections,ser_username,ser_password,ser_nickname,ser_isdefault,ser_isssl,ser_id,ser_colorred,ser_colorgreen,ser_colorblue,ser_bytesdownloaded,ser_startdatebytesdownloaded FROM Server WHERE ser_nickname='" + strNickname.Replace("'", "''") + "'";

                oDbReader = oDbCmd.ExecuteReader();
                // ser_nickname is UNIQUE, so the loop runs at most once; with no match the method
                // returns null.
                while (oDbReader.Read())
                {
                    oCServer = new CServer();
                    // The group count runs on a second command on the same connection while the
                    // reader is still open.
                    DbCommand oDbCmdTemp = oDbConn.CreateCommand();
                    oCServer.ServerAddress= oDbReader.GetString(0);
                    oCServer.ServerPort = oDbReader.GetInt32(1);
                    oCServer.ServerNbConnections = oDbReader.GetInt32(2);
                    oCServer.Login = (oDbReader.IsDBNull(3))?null:oDbReader.GetString(3);
                    // A stored password is decrypted on read, so the CServer always carries plain
                    // text; if Decrypt fails it returns null and Password is null.
                    oCServer.Password = (oDbReader.IsDBNull(4))?null:this.Decrypt(oDbReader.GetString(4));
                    oCServer.Nickname = oDbReader.GetString(5);
                    // ser_isdefault and ser_isssl hold 0 or 1, which GetBoolean maps to false and
                    // true.
                    oCServer.IsDefault = oDbReader.GetBoolean(6);
                    oCServer.IsSsl = oDbReader.GetBoolean(7);
                    oCServer.Id = oDbReader.GetInt32(8);
                    // Color.FromArgb with three arguments gives an opaque colour from the stored
                    // red, green and blue bytes.
                    oCServer.Color = Color.FromArgb(oDbReader.GetInt32(9), oDbReader.GetInt32(10), oDbReader.GetInt32(11));
                    // The counter is text in the database and converted to UInt64. NULL reads as
                    // 0, and text that is not a non-negative integer throws into the catch.
                    oCServer.BytesDownloaded = (oDbReader.IsDBNull(12))?0:Convert.ToUInt64(oDbReader.GetString(12));
                    // A NULL start date, which is possible for rows the 710→712 upgrade did not
                    // stamp, is replaced by the current time on each read, not stored.
                    oCServer.StartDateBytesDownloaded = (oDbReader.IsDBNull(13))?DateTime.Now:oDbReader.GetDateTime(13);

                    // Récupérer le nombre de groupes associés à ce server
                    oDbCmdTemp.CommandText = "TYPES INT;SELECT COUNT(*) FROM Groups WHERE gro_server_id=" + oCServer.Id;
                    // TYPES INT makes COUNT(*) come back as Int32 so the unboxing cast succeeds.
                    // The count covers Groups rows whose gro_server_id equals this server's id.
                    oCServer.NbGroups = (int)oDbCmdTemp.ExecuteScalar();
                    oDbCmdTemp = null;

                }
                oDbReader.Close();
            }
            catch (Exception)
            {
            }
            finally
            {
                if (null != oDbReader)
                    oDbReader.Close();
                oDbCmd = null;
                oDbConn.Close();
                oDbConn = null;
            }
            // null means no server has that nickname, or the query or a column conversion failed.
            return oCServer;
        }

        /// <summary>
        /// Retourner la liste des serveurs
        /// </summary>
        /// <returns>Retourner la liste des serveurs</returns>
        public ArrayList GetAllServers()
        {
            ArrayList arrServeurs = new ArrayList();
            DbConnection oDbConn = null;
            DbCommand oDbCmd = null;
            DbDataReader oDbReader = null;
            

            try
            {
                oDbConn = new SQLiteConnection("Data Source=" + Path.GetFullPath(_strDatabaseDir + ";Connect Timeout=0"));
                oDbConn.Open();

                // Requête liste des serveurs
                oDbCmd = oDbConn.CreateCommand();
                // Same column list and mapping as GetServerFromNickname, over all rows ordered by
                // nickname; a change to one mapping should be made in both.
                oDbCmd.CommandText = "SELECT ser_address,ser_port,ser_nbconnections,ser_username,ser_password,ser_nickname,ser_isdefault,ser_isssl,ser_id,ser_colorred,ser_colorgreen,ser_colorblue,ser_bytesdownloaded,ser_startdatebytesdownloaded FROM Server ORDER BY ser_nickname";

                oDbReader = oDbCmd.ExecuteReader();
                while (oDbReader.Read())
                {
                    CServer oCServer = new CServer();
                    // A second command on the open connection counts each server's groups while
                    // the main reader is still positioned on its row.
                    DbCommand oDbCmdTemp = oDbConn.CreateCommand();
                    oCServer.ServerAddress = oDbReader.GetString(0);
                    oCServer.ServerPort = oDbReader.GetInt32(1);
                    oCServer.ServerNbConnections = oDbReader.GetInt32(2);
                    oCServer.Login = (oDbReader.IsDBNull(3)) ? null : oDbReader.GetString(3);
                    oCServer.Password = (oDbReader.IsDBNull(4)) ? null : this.Decrypt(oDbReader.GetString(4));
                    oCServer.Nickname = oDbReader.GetString(5);
                    oCServer.IsDefault = oDbReader.GetBoolean(6);
                    oCServer.IsSsl = oDbReader.GetBoolean(7);
                    oCServer.Id = oDbReader.GetInt32(8);
                    oCServer.Color = Color.FromArgb(oDbReader.GetInt32(9), oDbReader.GetInt32(10), oDbReader.GetInt32(11));
                    oCServer.BytesDownloaded = (oDbReader.IsDBNull(12)) ? 0 : Convert.ToUInt64(oDbReader.GetString(12));
                    oCServer.StartDateBytesDownloaded = (oDbReader.IsDBNull(13)) ? DateTime.Now : oDbReader.GetDateTime(13);

                    // Récupérer le nombre de groupes associés à ce server
                    oDbCmdTemp.CommandText = "TYPES INT;SELECT COUNT(*) FROM Groups WHERE gro_server_id=" + oCServer.Id;
                    // One COUNT query is run per server, so the number of queries grows with the
                    // number of servers.
                    oCServer.NbGroups = (int)oDbCmdTemp.ExecuteScalar();
                    oDbCmdTemp = null;
                    
                    arrServeurs.Add(oCServer);
                }
                oDbReader.Close();
            }
            catch (Exception)
            {
            }
            finally
            {
                if (null != oDbReader)
                    oDbReader.Close();
                oDbCmd = null;
                oDbConn.Close();
                oDbConn = null;
            }
            // Never null. A failure part way returns the servers read so far, which is also what
            // InsertNewServer and UpdateDb_710_712 see.
            return arrServeurs;
        }

        /// <summary>
        /// Modifier un serveur dans la base de données
        /// </summary>
        /// <param name="oServer">Serveur a modifier</param>
        public void UpdateServer(CServer oServer)
        {
            DbConnection oDbConn = null;
            DbCommand oDbCmd = null;

            try
            {
                oDbConn = new SQLiteConnection("Data Source=" + Path.GetFullPath(_strDatabaseDir + ";Connect Timeout=0"));
                oDbConn.Open();

                // Requête de mise à jour dans Server
                oDbCmd = oDbConn.CreateCommand();

                // UPDATE writes every editable field by ser_id. The byte counter and its start
                // date are left alone; UpdateServerBytesDownloaded and ResetServerCounter handle
                // those.
                oDbCmd.CommandText = "UPDATE Server SET ser_address='" + oServer.ServerAddress.Replace("'", "''") + "',ser_port=" + oServer.ServerPort
                    + ",ser_nbconnections=" + oServer.ServerNbConnections + ",";

                // A null Login is stored as NULL, the same state InsertNewServer writes for an
                // empty user name.
                if (oServer.Login == null)
                {
                    oDbCmd.CommandText += "ser_username=null,";
                }
                else
                {
                    oDbCmd.CommandText += "ser_username='" + oServer.Login.Replace("'", "''") + "',";
                }
                // A null Password clears the stored value. The nickname is appended here in both
                // branches, so the SET list stays complete either way.
                if (oServer.Password == null)
                {
                    oDbCmd.CommandText += "ser_password=null,ser_nickname='" + oServer.Nickname.Replace("'", "''") + "',";
                }
                else
                {
                    // The password is encrypted again on every save from the plain text held in
                    // CServer.
                    oDbCmd.CommandText += "ser_password='" + this.Encrypt(oServer.Password).Replace("'", "''") + "',ser_nickname='" + oServer.Nickname.Replace("'", "''") + "',";
                }
                // Only this row's default flag is written; other servers keep whatever flag they
                // already have.
                if (oServer.IsDefault)
                {
                    oDbCmd.CommandText += "ser_isdefault=1,";
                }
                else
                {
                    oDbCmd.CommandText += "ser_isdefault=0,";
                }
                if (oServer.IsSsl)
                {
                    oDbCmd.CommandText += "ser_isssl=1,";
                }
                else
                {
                    oDbCmd.CommandText += "ser_isssl=0,";
                }
                
                // The WHERE clause uses oServer.Id, so the object must come from GetAllServers or
                // GetServerFromNickname to carry a real ser_id.
                oDbCmd.CommandText += "ser_colorred=" + oServer.Color.R + ",ser_colorgreen=" + oServer.Color.G + ",ser_colorblue=" + oServer.Color.B + " WHERE ser_id=" + oServer.Id;
                
                oDbCmd.ExecuteNonQuery();
            }
            catch (Exception)
            {
            }
            finally
            {
                oDbCmd = null;
                oDbConn.Close();
                oDbConn = null;
            }
        }

        /// <summary>
        /// Update la somme d'octets téléchargés par les serveurs
        /// </summary>
        /// <param name="arrServer">Liste de serveurs</param>
        /// <returns>Retourne True si la requete a pour une raison ou une autre modifier les valeurs</returns>
        public bool UpdateServerBytesDownloaded(ArrayList arrServer)
        {
            bool bSuccess = false;
            // A null or empty list returns false without opening the database.
            if (arrServer == null || arrServer.Count == 0)
            {
                return bSuccess;
            }
            DbConnection oDbConn = null;
            DbCommand oDbCmd = null;

            try
            {
                oDbConn = new SQLiteConnection("Data Source=" + Path.GetFullPath(_strDatabaseDir + ";Connect Timeout=0"));
                oDbConn.Open();

                oDbCmd = oDbConn.CreateCommand();

                // All updates go into one BEGIN…END command, so the counters for every server
                // commit together.
                oDbCmd.CommandText = ("BEGIN;");
                foreach (CServer oServer in arrServer)
                {
                    // NewBytesDownloaded replaces the stored total rather than being added to it.
                    // For two servers with ids 3 and 5 the text becomes BEGIN; then two UPDATE
                    // statements ending in WHERE ser_id=3 and WHERE ser_id=5; then END.
                    oDbCmd.CommandText += "UPDATE Server SET ser_bytesdownloaded='" + oServer.NewBytesDownloaded.ToString() + "' WHERE ser_id=" + oServer.Id + ";";
                }
                oDbCmd.CommandText += "END;";
                oDbCmd.ExecuteNonQuery();
                // Set only after the batch executes without throwing, so false means the stored
                // totals were not written.
                bSuccess = true;
            }
            catch (Exception)
            {
            }
            finally
            {
                oDbCmd = null;
                oDbConn.Close();
                oDbConn = null;
            }
            // Callers can use false to keep their in-memory totals for a later attempt.
            return bSuccess;
        }

        /// <summary>
        /// Remise à zero de la somme des octets téléchargés pour un serveur donné
        /// </summary>
        /// <param name="oServer">Serveur à remettre a zero</param>
        public void ResetServerCounter(CServer oServer)
        {
            DbConnection oDbConn = null;
            DbCommand oDbCmd = null;
            try
            {
                oDbConn = new SQLiteConnection("Data Source=" + Path.GetFullPath(_strDatabaseDir + ";Connect Timeout=0"));
                oDbConn.Open();

                // Requête de remise à zéro du compteur
                oDbCmd = oDbConn.CreateCommand();

                // The total goes back to '0' and the start date becomes now, so the counter
                // measures from the moment of the reset.
                oDbCmd.CommandText ="UPDATE Server SET ser_bytesdownloaded='0',ser_startdatebytesdownloaded='"+DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")+"' WHERE ser_id=" + oServer.Id;

                oDbCmd.ExecuteNonQuery();
            }
            catch (Exception)
            {
            }
            finally
            {
                oDbCmd = null;
                oDbConn.Close();
                oDbConn = null;
            }
        }

        /// <summary>
        /// Supprimer un serveur de la base de données
        /// </summary>
        /// <param name="oServer">Serveur a modifier</param>
        public void DeleteServer(CServer oServer)
        {
            DbConnection oDbConn = null;
            DbCommand oDbCmd = null;

            try
            {
                oDbConn = new SQLiteConnection("Data Source=" + Path.GetFullPath(_strDatabaseDir + ";Connect Timeout=0"));
                oDbConn.Open();

                // Requête suppression du serveur
                oDbCmd = oDbConn.CreateCommand();
                // Only the Server row is deleted; Groups rows whose gro_server_id holds this id
                // remain in place.
                oDbCmd.CommandText = "DELETE FROM Server WHERE ser_id=" + oServer.Id;
                oDbCmd.ExecuteNonQuery();
            }
            catch (Exception)
            {
            }
            finally
            {
                oDbCmd = null;
                oDbConn.Close();
                oDbConn = null;
            }
        }

        #endregion

        #region Methodes Table Batch_Post

        /// <summary>
        /// Supprimer les éléments de la table Batch_Post
        /// </summary>
        public void DeleteBatchPost()
        {
            DbConnection oDbConn = null;
            DbCommand oDbCmd = null;

            try
            {
                oDbConn = new SQLiteConnection("Data Source=" + Path.GetFullPath(_strDatabaseDir + ";Connect Timeout=0"));
                oDbConn.Open();

                // Requête 
                oDbCmd = oDbConn.CreateCommand();
                // Clears the single stored post batch; LoadBatchPost then returns false and sets
                // its argument to null.
                oDbCmd.CommandText = "DELETE FROM Batch_Post";
                oDbCmd.ExecuteNonQuery();
            }
            catch (Exception)
            {
            }
            finally
            {
                oDbCmd = null;
                oDbConn.Close();
                oDbConn = null;
            }
        }

        /// <summary>
        /// Sauvegarder le CPostFiles.
        /// </summary>
        /// <param name="oPostFiles">CPostFiles</param>
        public void SaveBatchPost(CPostFiles oPostFiles)
        {
            DbConnection oDbConn = null;
            DbCommand oDbCmd = null;

            if (oPostFiles == null)
            {
                return;
            }

            try
            {
                oDbConn = new SQLiteConnection("Data Source=" + Path.GetFullPath(_strDatabaseDir + ";Connect Timeout=0"));
                oDbConn.Open();

                // Requête 
                oDbCmd = oDbConn.CreateCommand();
                // Deleting first keeps at most one row in Batch_Post, which is the row
                // LoadBatchPost reads.
                oDbCmd.CommandText = "DELETE FROM Batch_Post";
                oDbCmd.ExecuteNonQuery();

                // Sérializer le CPostFiles
                CPostFilesSerializerToByteArray oPostSerializer = new CPostFilesSerializerToByteArray();
                // The serializer turns the CPostFiles into a byte array; LoadBatchPost hands that
                // array back to the same serializer type.
                Byte[] tabPostCompressed = oPostSerializer.SerializeObject(oPostFiles);

                // Stocker dans la base de données
                oDbCmd.CommandText = "INSERT INTO Batch_Post (Batp_Blob) VALUES (@blob)";

                // The blob is passed as a binary parameter instead of SQL text, so its bytes reach
                // the BLOB column unchanged.
                SQLiteParameter sqlParam = new SQLiteParameter("@blob", DbType.Binary);
                sqlParam.Value = tabPostCompressed;
                oDbCmd.Parameters.Add(sqlParam);

                oDbCmd.ExecuteNonQuery();
            }
            catch (Exception)
            {
            }
            finally
            {
                oDbCmd = null;
                oDbConn.Close();
                oDbConn = null;
            }
        }

        /// <summary>
        /// Charger l'élément de la table Batch_Post
        /// </summary>
        /// <param name="oPostFiles">CPostFiles</param>
        /// <returns>Retourne si il y a des éléments dans la table batch post</returns>
        public bool LoadBatchPost(ref CPostFiles oPostFiles)
        {
            SQLiteConnection oDbConn = null;
            DbCommand oDbCmd = null;
            int iNbLignes = 0;

            try
            {
                oDbConn = new SQLiteConnection("Data Source=" + Path.GetFullPath(_strDatabaseDir + ";Connect Timeout=0"));
                oDbConn.Open();

                oDbCmd = oDbConn.CreateCommand();

                // Requête liste des batchs
                SQLiteDataAdapter oRequete = new SQLiteDataAdapter("SELECT * FROM Batch_Post", oDbConn);
                SQLiteCommandBuilder oCommandBuilder = new SQLiteCommandBuilder(oRequete);
                DataSet oDataSet = new DataSet("Batch");
                oRequete.Fill(oDataSet, "Batch");

                // The row count is recorded before deserializing, so if DeSerializeObject throws,
                // the method still returns true while oPostFiles keeps the value the caller passed
                // in.
                iNbLignes = oDataSet.Tables["Batch"].Rows.Count;

                if (iNbLignes > 0)
                {
                    // Désérializer l'objet en cours
                    CPostFilesSerializerToByteArray oNzbFilesSerializer = new CPostFilesSerializerToByteArray();
                    // Only the first row is read; SaveBatchPost keeps the table to a single row.
                    DataRow oRow = oDataSet.Tables["Batch"].Rows[0];
                    Byte[] tabNzbFilesCompressed = (Byte[])(oRow["Batp_Blob"]);
                    oPostFiles = oNzbFilesSerializer.DeSerializeObject(tabNzbFilesCompressed);
                }
                else
                {
                    // An empty table sets the caller's reference to null as well as returning
                    // false.
                    oPostFiles = null;
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                oDbCmd = null;
                oDbConn.Close();
                oDbConn = null;
            }
            // true means a row was found, not that deserialization succeeded.
            return iNbLignes>0;
        }


        #endregion

        #region Methodes Table Batch

        /// <summary>
        /// Supprimer les éléments de la table Batch
        /// </summary>
        public void DeleteBatch()
        {
            DbConnection oDbConn = null;
            DbCommand oDbCmd = null;

            try
            {
                oDbConn = new SQLiteConnection("Data Source=" + Path.GetFullPath(_strDatabaseDir + ";Connect Timeout=0"));
                oDbConn.Open();

                // Requête 
                oDbCmd = oDbConn.CreateCommand();
                // Removes every saved download batch; LoadBatch then returns false with a null
                // array.
                oDbCmd.CommandText = "DELETE FROM Batch";
                oDbCmd.ExecuteNonQuery();
            }
            catch (Exception)
            {
            }
            finally
            {
                oDbCmd = null;
                oDbConn.Close();
                oDbConn = null;
            }


        }

        /// <summary>
        /// Sauvegarder la liste des CNzbFiles
        /// </summary>
        /// <param name="oTabNzbFiles">Tableau de l'objet CNzbFiles</param>
        /// <param name="bToBatch">Possibilité de l'envoyer dans la queue de batch</param>
        public void SaveBatch(ArrayList oTabNzbFiles,bool bToBatch)
        {
            DbConnection oDbConn = null;
            DbCommand oDbCmd = null;
            
            // A null or empty list returns early and leaves the rows already stored in place,
            // unlike SaveBatchPost's null check, which also skips the delete.
            if (oTabNzbFiles == null || oTabNzbFiles.Count == 0)
            {
                return;
            }


            try
            {
                oDbConn = new SQLiteConnection("Data Source=" + Path.GetFullPath(_strDatabaseDir + ";Connect Timeout=0"));
                oDbConn.Open();

                // Requête 
                oDbCmd = oDbConn.CreateCommand();
                // Existing rows are cleared first, so the table ends up holding exactly the list
                // passed in, in list order.
                oDbCmd.CommandText = "DELETE FROM Batch";
                oDbCmd.ExecuteNonQuery();

                // Sérializer le CNzbFiles
                CNzbFilesSerializerToByteArray oNzbFilesSerializer = new CNzbFilesSerializerToByteArray();

                // Each element is cast to CNzbFiles, and an element of another type throws into
                // the catch after the earlier items have been stored.
                foreach (CNzbFiles oNzbFiles in oTabNzbFiles)
                {
                    // Compression
                    Byte[] tabNzbFilesCompressed = oNzbFilesSerializer.SerializeObject(oNzbFiles);

                    // Stocker dans la base de données
                    oDbCmd.CommandText = "INSERT INTO Batch (Bat_Id,Bat_Blob) VALUES (null,@blob)";

                    SQLiteParameter sqlParam = new SQLiteParameter("@blob", DbType.Binary);
                    sqlParam.Value = tabNzbFilesCompressed;
                    oDbCmd.Parameters.Add(sqlParam);

                    oDbCmd.ExecuteNonQuery();

                    // IsBatched is set only after that item's insert succeeded, so items after a
                    // failure keep their old flag.
                    if (bToBatch == true )
                    {
                        oNzbFiles.IsBatched = true;
                    }
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                oDbCmd = null;
                oDbConn.Close();
                oDbConn = null;
            }
        }

        /// <summary>
        /// Charger la liste des CNzbFiles
        /// </summary>
        /// <param name="oTabNzbFiles">Tableau de l'objet CNzbFiles</param>
        /// <returns>Retourne tout les objets CNzbFiles qui sont dans la base de données</returns>
        public bool LoadBatch(ref CNzbFiles[] oTabNzbFiles)
        {
            SQLiteConnection oDbConn = null;
            DbCommand oDbCmd = null;
            int iNbLignes = 0;

            // Preset to a one-element array whose slot is null. If the load throws before a result
            // is assigned, the caller receives this array rather than null.
            oTabNzbFiles = new CNzbFiles[1];

            try
            {
                oDbConn = new SQLiteConnection("Data Source=" + Path.GetFullPath(_strDatabaseDir + ";Connect Timeout=0"));
                oDbConn.Open();

                oDbCmd = oDbConn.CreateCommand();

                // Requête liste des batchs
                SQLiteDataAdapter oRequete = new SQLiteDataAdapter("SELECT * FROM Batch ORDER BY Bat_Id ASC", oDbConn);
                SQLiteCommandBuilder oCommandBuilder = new SQLiteCommandBuilder(oRequete);
                DataSet oDataSet = new DataSet("Batchs");
                // Rows are filled in ascending Bat_Id order, which is the order SaveBatch inserted
                // them.
                oRequete.Fill(oDataSet, "Batchs");

                iNbLignes = oDataSet.Tables["Batchs"].Rows.Count;

                if (iNbLignes > 0)
                {
                    // One slot per stored row, each filled at the same index as its row.
                    oTabNzbFiles = new CNzbFiles[iNbLignes];

                    // Désérializer les objets
                    CNzbFilesSerializerToByteArray oNzbFilesSerializer = new CNzbFilesSerializerToByteArray();

                    for (int iIndex = 0; iIndex < iNbLignes; iIndex++)
                    {
                        DataRow oRow = oDataSet.Tables["Batchs"].Rows[iIndex];

                        Byte[] tabNzbFilesCompressed = (Byte[])(oRow["Bat_Blob"]);

                        CNzbFiles oNzbFiles = oNzbFilesSerializer.DeSerializeObject(tabNzbFilesCompressed);

                        // Each file's segment hashes and its link back to the owning CNzbFiles,
                        // and each segment's link back to its file, are set here after
                        // deserialization.
                        foreach (CNntpFile oF in oNzbFiles.ArrayFiles)
                        {
                            oF.GenerateHashNumberSegment();
                            oF.NzbFiles = oNzbFiles;
                            foreach (CNntpSegment oS in oF.ArraySegments)
                            {
                                oS.File = oF;
                            }
                        }
                             

                        oTabNzbFiles[iIndex] = oNzbFiles;
                    }
                }
                else
                {
                    // An empty table gives null and a false return, which the caller can use to
                    // skip the batch.
                    oTabNzbFiles = null;
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                oDbCmd = null;
                oDbConn.Close();
                oDbConn = null;
            }
            // true means at least one row was found; a failure during deserialization can still
            // leave slots null.
            return iNbLignes > 0;
        }


        #endregion

        #region Méthodes table Nzb

        /// <summary>
        /// Lire l'enregistrement du b.l.o.b. correspondant à l'id passé en paramètre
        /// </summary>
        /// <param name="iNzbId">Id de l'élément à lire</param>
        /// <returns>Retourne le tableau contenant le b.l.o.b.</returns>
        public Byte[] LoadNzbXmlData(long iNzbId)
        {
            SQLiteConnection oDbConn = null;
            DbCommand oDbCmd = null;
            Byte[] tabBlob = null;

            try
            {
                oDbConn = new SQLiteConnection("Data Source=" + Path.GetFullPath(_strDatabaseDir + ";Connect Timeout=0"));
                oDbConn.Open();

                oDbCmd = oDbConn.CreateCommand();

                // Requête des données du nzb
                SQLiteDataAdapter oRequete = new SQLiteDataAdapter("SELECT Nzb_XmlData FROM Nzb WHERE Nzb_Id=" + iNzbId, oDbConn);
                SQLiteCommandBuilder oCommandBuilder = new SQLiteCommandBuilder(oRequete);
                DataSet oDataSet = new DataSet("Nzb");
                // The id is a long concatenated into the SQL; the DataSet holds at most one row,
                // since Nzb_Id is the primary key.
                oRequete.Fill(oDataSet, "Nzb");

                // When no row matches, or the query fails, the method returns null.
                if (oDataSet.Tables["Nzb"].Rows.Count > 0)
                {
                    DataRow oRow = oDataSet.Tables["Nzb"].Rows[0];
                    tabBlob = (Byte[])(oRow["Nzb_XmlData"]);
                }
            }
            catch (Exception)
            {

            }
            finally
            {
                oDbCmd = null;
                oDbConn.Close();
                oDbConn = null;
            }
            return tabBlob;
        }


        /// <summary>
        /// Lire les enregistrements de la table Nzb répondant aux conditions passées en paramètre
        /// </summary>
        /// <param name="dateFrom">Date d'intervalle de recherche</param>
        /// <param name="dateTo">Date d'intervalle de recherche</param>
        /// <param name="strDownloadName">Nom du téléchargement</param>
        /// <returns></returns>
        public DataSet LoadNzbInfos(DateTime dateFrom, DateTime dateTo,String strDownloadName)
        {
            SQLiteConnection oDbConn = null;
            DbCommand oDbCmd = null;
            DataSet oDataSetNzb = null;

            // A null name, or one longer than 255 characters, returns null without querying. An
            // empty name means no name filter.
            if ( strDownloadName == null || strDownloadName.Length > 255)
            {
                return oDataSetNzb;
            }

            try
            {
                oDbConn = new SQLiteConnection("Data Source=" + Path.GetFullPath(_strDatabaseDir + ";Connect Timeout=0"));
                oDbConn.Open();

                oDbCmd = oDbConn.CreateCommand();

                // Requête liste des nzb
                SQLiteDataAdapter oRequete = null;
                // The date range is always applied. dateFrom counts from 00:00:00 of its day and
                // dateTo up to 23:59:59 of its day, so passing the same day twice selects that
                // whole day.
                if (strDownloadName.Equals(""))
                {
                    // Nzb_DateEnqueued is compared as text; that orders correctly because both
                    // sides use the zero-padded yyyy-MM-dd HH:mm:ss form.
                    oRequete = new SQLiteDataAdapter("SELECT Nzb_Id,Nzb_Name,Nzb_DateEnqueued,Nzb_DateDownloadEnded,Nzb_HasWarning FROM Nzb WHERE Nzb_DateEnqueued>='"
                    + dateFrom.ToString("yyyy-MM-dd 00:00:00") + "' AND Nzb_DateEnqueued<='" + dateTo.ToString("yyyy-MM-dd 23:59:59") + "' ORDER BY Nzb_DateEnqueued DESC", oDbConn);
                }
                else
                {
                    // The name is matched anywhere inside Nzb_Name. SQLite's LIKE ignores case for
                    // ASCII letters, so the UPPER call does not stop a lower-case search from
                    // matching, and % or _ typed by the user act as wildcards.
                    oRequete = new SQLiteDataAdapter("SELECT Nzb_Id,Nzb_Name,Nzb_DateEnqueued,Nzb_DateDownloadEnded,Nzb_HasWarning FROM Nzb WHERE Nzb_DateEnqueued>='"
                    + dateFrom.ToString("yyyy-MM-dd 00:00:00") + "' AND Nzb_DateEnqueued<='" + dateTo.ToString("yyyy-MM-dd 23:59:59") + "' " 
                    + "And UPPER(Nzb_Name) LIKE '%" + strDownloadName.Replace("'","''") + "%' ORDER BY Nzb_DateEnqueued DESC", oDbConn);
                }
                
                SQLiteCommandBuilder oCommandBuilder = new SQLiteCommandBuilder(oRequete);
                oDataSetNzb = new DataSet("Nzb");
                // Rows come back newest first in a table named Nzb; the DataSet is null only when
                // the name check returns early or construction failed.
                oRequete.Fill(oDataSetNzb, "Nzb");

            }
            catch (Exception)
            {
                
            }
            finally
            {
                oDbCmd = null;
                oDbConn.Close();
                oDbConn = null;
            }
            return oDataSetNzb;
        }

        /// <summary>
        /// Sauvegarder un fichier nzb dans la base de données
        /// </summary>
        /// <param name="tabNzbCompressed">Tableau de bytes correspondant au fichier en cours de téléchargement compressé</param>
        /// <param name="strNzbName">Nom du download</param>
        /// <returns>Retourne l'id de l'objet qui vient d'être créé</returns>
        public int SaveNzb(Byte[] tabNzbCompressed,String strNzbName)
        {
            DbConnection oDbConn = null;
            DbCommand oDbCmd = null;
            DbDataReader oDbReader = null;
            int iRetour = -1;

            // Returns -1 at once for a null blob or name, the same value used when the insert
            // fails.
            if (tabNzbCompressed == null || strNzbName == null)
            {
                return iRetour;
            }

            // The apostrophes are doubled before the name goes into the INSERT text below.
            strNzbName=strNzbName.Replace("'", "''");
            
            try
            {
                // Locking on the singleton means two threads of this process cannot interleave
                // between the insert and the Max(Nzb_Id) read, so each caller gets the id of its
                // own row.
                lock (this)
                {
                    oDbConn = new SQLiteConnection("Data Source=" + Path.GetFullPath(_strDatabaseDir + ";Connect Timeout=0"));
                    oDbConn.Open();

                    oDbCmd = oDbConn.CreateCommand();

                    // The blob goes in through the @blob parameter while the other values are
                    // literals; Nzb_DateEnqueued is set explicitly to local time rather than left
                    // to the column default.
                    oDbCmd.CommandText = "INSERT INTO Nzb (Nzb_Id,Nzb_Name,Nzb_XmlData,Nzb_DateEnqueued,Nzb_DateDownloadEnded) VALUES (null,'"
                                                + strNzbName + "',@blob,'"
                                                + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "',null)";

                    SQLiteParameter oSqlParam = new SQLiteParameter("@blob", DbType.Binary);
                    oSqlParam.Value = tabNzbCompressed;
                    oDbCmd.Parameters.Add(oSqlParam);

                    oDbCmd.ExecuteNonQuery();

                    oDbCmd = oDbConn.CreateCommand();
                    // Max(Nzb_Id) right after the insert gives the new row's id; with rows 1 to 41
                    // present, the new row is 42.
                    oDbCmd.CommandText = "SELECT Max(Nzb_Id) as Nzb_Id FROM Nzb";
                    oDbReader = oDbCmd.ExecuteReader();

                    // Recupérer l'id du nzb en cours
                    if (oDbReader.Read())
                    {
                        // This id is what InsertLog, UpdateNzbName and UpdateNzbDateDownloadEnded
                        // later receive; -1 stays if the read fails, and InsertLog ignores -1.
                        iRetour = oDbReader.GetInt32(0);
                    }
                    oDbReader.Close();
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                oDbCmd = null;
                oDbConn.Close();
                oDbConn = null;
            }
            return iRetour;
        }

        /// <summary>
        /// Mettre à jour le nom du téléchargement dans la table Nzb
        /// </summary>
        /// <param name="iNzbId">Id de l'élement a modifier</param>
        /// <param name="strDlName">Nom du téléchargement</param>
        public void UpdateNzbName(int iNzbId,String strDlName)
        {
            DbConnection oDbConn = null;
            DbCommand oDbCmd = null;

            // A null or empty name leaves the stored name unchanged.
            if ( strDlName == null || strDlName.Equals("") )
            {
                return;
            }

            // Names of 256 characters or more are cut to their first 255, so a 300-character name
            // is stored as 255 characters.
            if ( strDlName.Length >= 256)
            {
                strDlName = strDlName.Substring(0, 255);
            }

            try
            {
                oDbConn = new SQLiteConnection("Data Source=" + Path.GetFullPath(_strDatabaseDir + ";Connect Timeout=0"));
                oDbConn.Open();

                oDbCmd = oDbConn.CreateCommand();
                // Truncation happens before apostrophes are doubled, so the escaping does not
                // affect the cut.
                oDbCmd.CommandText = "UPDATE Nzb SET Nzb_Name='"+strDlName.Replace("'","''")+"' WHERE Nzb_Id=" + iNzbId ;
                oDbCmd.ExecuteNonQuery();
            }
            catch (Exception)
            {
            }
            finally
            {
                oDbCmd = null;
                oDbConn.Close();
                oDbConn = null;
            }

        }

        /// <summary>
        /// Mise à jour de la date de téléchargement d'un nzb dans la table son nzb
        /// </summary>
        /// <param name="iNzbId">Id de l'élement a modifier</param>
        /// <param name="dtDlEnded">Date de fin du téléchargemenet</param>
        public void UpdateNzbDateDownloadEnded(int iNzbId,DateTime dtDlEnded)
        {
            // Reads the flag GetAppConfiguration loaded; when storing of nzb records is off, the
            // end date is not written.
            if (CCyveTiaConfigurationDB.getInstance().StoreNzb == false)
            {
                return;
            }
            DbConnection oDbConn = null;
            DbCommand oDbCmd = null;

            try
            {
                oDbConn = new SQLiteConnection("Data Source=" + Path.GetFullPath(_strDatabaseDir + ";Connect Timeout=0"));
                oDbConn.Open();

                oDbCmd = oDbConn.CreateCommand();
                // The end date is written in the same text form as Nzb_DateEnqueued.
                oDbCmd.CommandText = "UPDATE Nzb SET Nzb_DateDownloadEnded='" + dtDlEnded.ToString("yyyy-MM-dd HH:mm:ss") + "' WHERE Nzb_Id=" + iNzbId;
                oDbCmd.ExecuteNonQuery();
            }
            catch (Exception)
            {
            }
            finally
            {
                oDbCmd = null;
                oDbConn.Close();
                oDbConn = null;
            }

        }

        #region methodes table Logs

        /// <summary>
        /// Insérer un log dans la base de données.
        /// </summary>
        /// <param name="iNzbId">Identifiant du Nzb</param>
        /// <param name="eTypeLog">Type de log</param>
        /// <param name="strFileName">Nom du fichier contenant l'erreur</param>
        /// <param name="eWhoLogged">Qui écrit le log ? CPriorityThread ou CNntpPost</param>
        /// <param name="strMsg">Erreur</param>
        public void InsertLog(int iNzbId, EnumTypeLog eTypeLog, String strFileName, EnumLogger eWhoLogged, String strMsg)
        {
            // Logs are written only when both storelogs and storenzb are on, since every log row
            // belongs to an Nzb row.
            if (CCyveTiaConfigurationDB.getInstance().StoreLogs == false || CCyveTiaConfigurationDB.getInstance().StoreNzb==false)
            {
                return;
            }
           DbConnection oDbConn = null;
            DbCommand oDbCmd = null;

            // -1 is the id SaveNzb returns on failure, so such logs are dropped; a null message is
            // dropped too.
            if (iNzbId == -1 || null == strMsg)
            {
                return;
            }

            // Messages of 256 characters or more are cut to 255 before apostrophes are doubled.
            if (strMsg.Length >= 256)
            {
                strMsg = strMsg.Substring(0, 255);
            }

            try
            {
                oDbConn = new SQLiteConnection("Data Source=" + Path.GetFullPath(_strDatabaseDir + ";Connect Timeout=0"));
                oDbConn.Open();

                // Requête insertion dans Logs
                oDbCmd = oDbConn.CreateCommand();

                // Both enums are stored as their integer values; GetNzbLogs returns Log_TypeLog as
                // that integer.
                oDbCmd.CommandText = "INSERT INTO Logs (Log_Nzb_Id,Log_TypeLog,Log_FileName,Log_WhoLogged,Log_Msg,Log_DateTime) VALUES (" + iNzbId + ","
                    + Convert.ToInt32(eTypeLog) + ",";

                // A null file name is stored as NULL; any other name is quoted with its
                // apostrophes doubled.
                if ( null != strFileName)
                {
                    oDbCmd.CommandText += "'" + strFileName.Replace("'", "''") + "',";
                }
                else
                {
                    oDbCmd.CommandText += "null,";
                }

                oDbCmd.CommandText += Convert.ToInt32(eWhoLogged) + ",'" + strMsg.Replace("'", "''") + "','" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "')";
                oDbCmd.ExecuteNonQuery();

                // Mettre le flag de warning du Niouz a true
                if (eTypeLog != EnumTypeLog.TYPE_LOG_INFO)
                {
                    // Any entry that is not TYPE_LOG_INFO sets the Nzb row's warning flag, and
                    // nothing here clears it again.
                    oDbCmd.CommandText = "UPDATE Nzb SET Nzb_HasWarning=1 WHERE Nzb_Id="+ iNzbId;
                    oDbCmd.ExecuteNonQuery();
                }

            }
            catch (Exception)
            {
            }
            finally
            {
                oDbCmd = null;
                oDbConn.Close();
                oDbConn = null;
            }
        }

        /// <summary>
        /// Retourner les logs d'un nzb
        /// </summary>
        /// <param name="iNzbId">Id du nzb dont on veut les logs</param>
        /// <returns></returns>
        public DataSet GetNzbLogs(long iNzbId)
        {
            SQLiteConnection oDbConn = null;
            DbCommand oDbCmd = null;
            DataSet oDataSetLogs = null;

            try
            {
                oDbConn = new SQLiteConnection("Data Source=" + Path.GetFullPath(_strDatabaseDir + ";Connect Timeout=0"));
                oDbConn.Open();

                oDbCmd = oDbConn.CreateCommand();

                // Requête liste des logs
                SQLiteDataAdapter oRequete = new SQLiteDataAdapter("SELECT Log_TypeLog,Log_FileName,Log_Msg,Log_DateTime FROM Logs WHERE Log_Nzb_Id=" + iNzbId + " ORDER BY Log_DateTime DESC", oDbConn);
                SQLiteCommandBuilder oCommandBuilder = new SQLiteCommandBuilder(oRequete);
                oDataSetLogs = new DataSet("Logs");
                // Logs come back newest first by Log_DateTime; the DataSet is null when the query
                // fails.
                oRequete.Fill(oDataSetLogs, "Logs");
            }
            catch (Exception)
            {

            }
            finally
            {
                oDbCmd = null;
                oDbConn.Close();
                oDbConn = null;
            }
            return oDataSetLogs;
        }

        /// <summary>
        /// Supprimer les logs et les nzb en cours
        /// </summary>
        public void PurgeNzbAndLogs()
        {
            DbConnection oDbConn = null;
            DbCommand oDbCmd = null;

            try
            {
                oDbConn = new SQLiteConnection("Data Source=" + Path.GetFullPath(_strDatabaseDir + ";Connect Timeout=0"));
                oDbConn.Open();

                // Requête suppression
                oDbCmd = oDbConn.CreateCommand();
                // Empties Nzb first and then Logs, as two separate statements without a
                // transaction.
                oDbCmd.CommandText = "DELETE FROM Nzb";
                oDbCmd.ExecuteNonQuery();

                // Every log is removed, including any whose nzb row had already been deleted.
                oDbCmd.CommandText = "DELETE FROM Logs";
                oDbCmd.ExecuteNonQuery();
            }
            catch (Exception)
            {
            }
            finally
            {
                oDbCmd = null;
                oDbConn.Close();
                oDbConn = null;
            }

        }

        /// <summary>
        /// Supprimer un nzb et ses logs associés
        /// </summary>
        ///<param name="iNzbId">Id du nzb a supprimer</param>
        public void DeleteNzbAndLogs(long iNzbId)
        {
            DbConnection oDbConn = null;
            DbCommand oDbCmd = null;
            try
            {
                oDbConn = new SQLiteConnection("Data Source=" + Path.GetFullPath(_strDatabaseDir + ";Connect Timeout=0"));
                oDbConn.Open();

                // Requête suppression
                oDbCmd = oDbConn.CreateCommand();
                // Deletes the nzb row by id, then every log carrying the same id, so neither table
                // keeps entries for it.
                oDbCmd.CommandText = "DELETE FROM Nzb WHERE Nzb_Id=" + iNzbId;
                oDbCmd.ExecuteNonQuery();

                oDbCmd.CommandText = "DELETE FROM Logs WHERE Log_Nzb_Id="+ iNzbId;
                oDbCmd.ExecuteNonQuery();
            }
            catch (Exception)
            {
            }
            finally
            {
                oDbCmd = null;
                oDbConn.Close();
                oDbConn = null;
            }
        }

        /// <summary>
        /// Supprimer les logs qui ne sont pas associés à un NZB
        /// </summary>
        public void DeleteNonAssociatedLogs()
        {
            DbConnection oDbConn = null;
            DbCommand oDbCmd = null;
            try
            {
                oDbConn = new SQLiteConnection("Data Source=" + Path.GetFullPath(_strDatabaseDir + ";Connect Timeout=0"));
                oDbConn.Open();

                // Requête suppression
                oDbCmd = oDbConn.CreateCommand();
                // Removes logs whose Log_Nzb_Id matches no remaining Nzb_Id, for example after Nzb
                // rows were deleted without their logs.
                oDbCmd.CommandText = "DELETE FROM Logs WHERE Log_Nzb_Id Not In (SELECT Nzb_Id FROM Nzb)";
                oDbCmd.ExecuteNonQuery();
            }
            catch (Exception)
            {
            }
            finally
            {
                oDbCmd = null;
                oDbConn.Close();
                oDbConn = null;
            }
        }


        #endregion

        #endregion
    }
}
