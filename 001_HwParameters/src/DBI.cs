using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using C1.C1Zip;

namespace HwParameters
{
    #region DBI Support Structure
    /// <summary>
    /// dbi method of the extension software package version.
    /// </summary>
    [Serializable]
    public struct SW_VersionStruct
    {
        /// <summary>
        /// Customer, variant and change index of a software version. This top-level struct is the
        /// one the config binder accepts. Parameters.SW_VersionStruct is a separate type with the
        /// same fields.
        /// </summary>
        public int lCustomer { get; set; }
        public int lVariant { get; set; }
        public int lChangeIndex { get; set; }

        #region Public Constructors

        /// <summary>
        /// dbi
        /// </summary>
        /// <param name="customer">
        /// The customer.
        /// </param>
        /// <param name="variant">
        /// The variant.
        /// </param>
        /// <param name="changeIndex">
        /// The change index.
        /// </param>
        public SW_VersionStruct(int customer, int variant, int changeIndex) : this()
        {
            // Chaining to this() zero-initialises the backing fields first. Without it, a struct
            // constructor may not assign auto-properties under older C# rules.
            this.lCustomer = customer;
            this.lVariant = variant;
            this.lChangeIndex = changeIndex;
        }

        #endregion
    }

    /// <summary>
    /// dbi static class responsible for the latest version of the database.
    /// </summary>
    public static class DBVersion
    {
        #region Constants

        /// <summary>
        /// In sync with latest db version. 
        /// </summary>
        public const int iCurrentVersion = 100;
        /// <summary>
        /// Both limits are compile-time constants. Callers in other assemblies keep the value they
        /// were built with until they are rebuilt.
        /// </summary>
        public const int iLastAllowableVersion = 100;
        #endregion
    }
    #endregion

    /// <summary>
    /// dbi serial object to store the settings for a particular database to be used later.
    /// </summary>
    [Serializable]
    public class ConfigPackager
    {
               

        #region Constants
        
        
        private const int kHwAccessMaxIndex = 3;
        #endregion

        #region Public Fields     //global status


        /// <summary>
        /// var To date Format
        /// </summary>
        public static string sDateFormat = "dd/MM/yyyy HH:mm";
       
        /// <summary>
        /// var ID number of the database access ControlUnit
        /// </summary>
        public int lHardware;

        /// <summary>
        /// var Находим назад SoftwareVersionName и создаем из него SoftwareVersionNamePrevious
        /// </summary>

        private string sSoftwareVersionNamePrevious;

        /// <summary>
        /// var
        /// </summary>
        public SW_VersionStruct sSwVersion;

        /// <summary>
        /// Six entries by default. The length is not enforced, because the ToolTips setter stores
        /// any array as given.
        /// </summary>
        private string[] _ToolTips = { "", "", "", "", "", "" };

        /// <summary>
        /// dbi read-only state of a database version, or the program edition.
        /// </summary>
        public enum VersionStatus
        {
            NotReadonly,
            LightReadonly,
            Readonly,
            /// <summary>
            /// checkVersions never returns CGWE, CGWEVideoProcessing or LiEditor.
            /// </summary>
            CGWE,
            CGWEVideoProcessing,
            LiEditor,
        }

        /// <summary>
        /// dbi reading and loading the configuration file dongle (config.ini)
        /// </summary>
        /// <param name="DbfileName"></param>
        /// <returns></returns>
        public static ConfigPackager LoadConfigDBFile(string DbfileName)
        {
           // Extracts the .ini entries of a database archive into the user's temp folder, then
           // loads config.ini from there. Any exception, including an unreadable archive, gives
           // null.
           C1ZipFile zip = new C1ZipFile();
            string tempDir = System.IO.Path.GetTempPath();
            try
            {//распаковываем конфиг из базы во временную папку
                zip.Open(DbfileName);
                // These flags let extraction replace an existing file in the temp folder even when
                // that file is hidden, read-only or system.
                zip.OverwriteHidden = true;
                zip.OverwriteReadOnly = true;
                zip.OverwriteSystem = true;
                // A config.ini left by an earlier call is deleted first. Without this, an archive
                // that has no config.ini would load the settings of the previously opened
                // database.
                if (File.Exists(Path.Combine(tempDir, "config.ini")))
                {
                    File.Delete(Path.Combine(tempDir, "config.ini"));
                } 
                // Every .ini entry is extracted under its bare file name. Entries with the same
                // name in different folders therefore overwrite each other, and the last one in
                // entry order wins. Only config.ini is loaded afterwards.
                foreach (C1ZipEntry entry in zip.Entries)
                {
                    // The extension match is case-sensitive, so an entry ending in .INI is
                    // skipped.
                    if (Path.GetExtension(entry.FileName) == ".ini")
                    {
                        entry.Extract(@Path.Combine(Path.Combine(tempDir, Path.GetFileName(entry.FileName))));
                    }
                }
                //грузим конфиг из временной папки
                if (File.Exists(Path.Combine(tempDir, "config.ini")))
                {
                    return LoadConfigFile(Path.Combine(tempDir, "config.ini"));
                }
                else { return null; }
            }
            catch { return null; }
        }

        /// <summary>
        /// dbi
        /// </summary>
        /// <param name="iniFileName">
        /// The ini File Name.
        /// </param>
        /// <returns>
        /// The <see cref="ConfigPackager"/>.
        /// </returns>
        public static ConfigPackager LoadConfigFile(string iniFileName)
        {
            Stream stream;
            BinaryFormatter serializer = new BinaryFormatter();
            // The binder is attached before either read attempt, so the decoded path and the raw
            // path reject the same types.
            serializer.Binder = new ConfigTypeBinder();


            ConfigPackager configPackager = null;

            try
            {
                // A missing file returns null at once and never reaches the raw read in the catch
                // block.
                if (File.Exists(iniFileName))
                {
                    // First attempt: the file is treated as encoded and passed through the static
                    // PutText delegate into a buffer of the same length. If PutText is unassigned,
                    // or its output does not deserialize, control falls to the raw read below.
                    byte[] reverse = File.ReadAllBytes(iniFileName);
                    byte[] res = new byte[reverse.Length];
                    Parameters.PutText(ref reverse, ref res, reverse.Length);
                    stream = new MemoryStream(res);
                    object value = serializer.Deserialize(stream);
                    // Any other allowed type is discarded and the method returns null instead of
                    // throwing.
                    if (value.GetType() == typeof(ConfigPackager))
                    {
                        configPackager = (ConfigPackager)value;
                    }
                    stream.Close();
                    return configPackager;
                }
                else
                {
                    return null;
                }

            }

            catch //если парамс незашифрованный
            {
                // Second attempt: the file is deserialized as stored. Any failure here also ends
                // in null, so callers cannot tell a corrupt file from a rejected type.
                try
                {

                    stream = File.Open(iniFileName, FileMode.Open);
                    configPackager = (ConfigPackager)serializer.Deserialize(stream);
                    stream.Close();
                    return configPackager;
                }

                catch { return null; }
            }
        }

        /// <summary>
        /// dbi comparison of the hardware and software versions of two databases.
        /// </summary>
        /// <param name="oldHW">The old hardware number.</param>
        /// <param name="newHW">The new hardware number.</param>
        /// <param name="oldSW">The old software version name.</param>
        /// <param name="newSW">The new software version name.</param>
        /// <param name="oldSWFrom">The first software change index the old database supports.</param>
        /// <returns>
        /// The <see cref="VersionStatus"/>.
        /// </returns>
        public static VersionStatus checkVersions(int oldHW, int newHW, string oldSW, string newSW, string oldSWFrom)
        {
            // A different hardware number always makes the database fully read-only, whatever the
            // software versions.
            if (oldHW != newHW)
            {
                return VersionStatus.Readonly;
            }

            // Version names are taken as dot-separated major.minor.changeIndex. The third part and
            // oldSWFrom must parse as Int16.
            string[] oldParts = oldSW.Split('.');
            string[] newParts = newSW.Split('.');
            if (oldSW == newSW)
            {
                return VersionStatus.NotReadonly;
            }

            // Same major and minor parts, with the new change index between oldSWFrom and the old
            // change index inclusive. Example: old "3.1.12" with oldSWFrom "08" accepts "3.1.10"
            // (8 <= 10 <= 12). "3.1.14" fails this check and gives LightReadonly. The indices are
            // compared as numbers here, so "3.1.8" and "3.1.08" pass this check even though the
            // string comparison above treats them as different.
            if (oldParts[0] == newParts[0] && oldParts[1] == newParts[1]
                && Convert.ToInt16(oldSWFrom) <= Convert.ToInt16(newParts[2])
                && Convert.ToInt16(oldParts[2]) >= Convert.ToInt16(newParts[2]))
            {
                return VersionStatus.NotReadonly;
            }

            // Any other software difference, including a different major or minor part, gives
            // LightReadonly, not Readonly.
            return VersionStatus.LightReadonly;
        }


        #endregion

        #region Public Properties
        /// <summary>
        /// BinaryFormatter runs neither constructors nor field initializers. After LoadConfigFile,
        /// this list, ToolTips and both arrays hold exactly what was stored, which may be null.
        /// </summary>
        public System.Collections.Generic.List<DBMenuItem> MenuItems { get; set; }
        /// <summary>
        /// Gets or sets the Bitmap of the File.
        /// </summary>
        public System.Drawing.Image IconOfFile { get; set; }



        /// <summary>
        /// Gets or sets the ToolTips.
        /// </summary>
        public string[] ToolTips
        {
            get { return _ToolTips; }
            set { _ToolTips = value; }
        }

        

        /// <summary>
        /// Gets or sets the group id.
        /// </summary>
        public int GroupId { get; set; }

        /// <summary>
        /// Gets or sets the version.
        /// </summary>
        public int Version { get; set; }

        /// <summary>
        /// Gets or sets the Dongle Id.
        /// </summary>
        public int DongleId { get; set; }

        /// <summary>
        /// Gets or sets the sSoftwareVersionName.
        /// </summary>
        public string sSoftwareVersionName { get; set; }

        /// <summary>
        /// Gets or sets the sSoftwareVersionName Previous.
        /// </summary>
        public string SoftwareVersionNamePrevious
        {
            get
            {
                // An assigned value always wins. Otherwise the value is the two characters after
                // the last dot of sSoftwareVersionName, for example "3.1.12" gives "12". With no
                // dot at all, the first two characters are taken. At least two characters must
                // follow that point. A null name gives null.
                if (sSoftwareVersionNamePrevious != null)
                    return sSoftwareVersionNamePrevious;
                else
                    return sSoftwareVersionName?.Substring(sSoftwareVersionName.LastIndexOf(".") + 1, 2);
            }
            set
            {
                sSoftwareVersionNamePrevious = value;
            }
        }

        /// <summary>
        /// Gets or sets the name of the icon.
        /// </summary>
        public string IconName { get; set; }

        /// <summary>
        /// Gets or sets the DBFile name.
        /// </summary>
        public string DBFileName { get; set; }

        /// <summary>
        /// Gets or sets the Title.
        /// </summary>
        public string Title { get; set; }

        /// <summary>
        /// Gets or sets the File id.
        /// </summary>
        public string FileId { get; set; }

        /// <summary>
        /// Gets or sets the modified date.
        /// </summary>
        public string ModifiedDate { get; set; }

        /// <summary>
        /// Gets or sets the Is allow Comm.
        /// </summary>
        public bool[] AllowTypeComm
        {
            get
            {
                return iAllowTypeComm;
            }

            set
            {
                iAllowTypeComm = value;
            }
        }

        /// <summary>
        /// Gets or sets the No Dongle HW access.
        /// </summary>
        public int[] NoDongleHWAccess
        {
            get
            {
                return lNoDongleHWAccess;
            }

            set
            {
                lNoDongleHWAccess = value;
            }
        }

        #endregion

        /// <summary>
        /// Three entries unless replaced through AllowTypeComm. That setter stores the given array
        /// reference with no length check.
        /// </summary>
        private bool[] iAllowTypeComm = new bool[3];

        /// <summary>
        /// Marshalled as a fixed block of four ints, so keep any array assigned through
        /// NoDongleHWAccess at four elements.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        private int[] lNoDongleHWAccess = new int[4];
        #region Constructors and Destructors

        /// <summary>
        /// dbi class constructor. 
        /// </summary>
        public ConfigPackager()
        {
            this.MenuItems = new System.Collections.Generic.List<DBMenuItem>();
        }
        #endregion

        /// <summary>
        /// Restricts the types read from a configuration file to those a configuration holds.
        /// </summary>
        private sealed class ConfigTypeBinder : SerializationBinder
        {
            /// <summary>
            /// Only types that IsAllowed accepts are resolved. Anything else throws
            /// SerializationException, which LoadConfigFile catches and turns into null. A new
            /// field type added to ConfigPackager must be accepted here too, or every file
            /// containing it stops loading.
            /// </summary>
            public override Type BindToType(string assemblyName, string typeName)
            {
                Type type = Type.GetType(typeName + ", " + assemblyName);
                if (type == null || !IsAllowed(type))
                {
                    throw new SerializationException("Type not allowed in config file: " + typeName);
                }

                return type;
            }

            /// <summary>
            /// Arrays and List&lt;T&gt; are accepted when their element type is accepted. Other
            /// generic collections are rejected even when their arguments are allowed. The nested
            /// Parameters.SW_VersionStruct is a different type from the top-level SW_VersionStruct
            /// and is not accepted.
            /// </summary>
            private static bool IsAllowed(Type type)
            {
                if (type.IsArray)
                {
                    return IsAllowed(type.GetElementType());
                }

                if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
                {
                    return IsAllowed(type.GetGenericArguments()[0]);
                }

                // Subclasses of DBMenuItem and of Image pass, as well as the exact types.
                return type.IsPrimitive || type == typeof(string) || type == typeof(ConfigPackager)
                    || type == typeof(SW_VersionStruct) || typeof(DBMenuItem).IsAssignableFrom(type)
                    || typeof(System.Drawing.Image).IsAssignableFrom(type);
            }
        }
    }

    /// <summary>
    /// This class is not marked [Serializable]. An instance placed in ConfigPackager.MenuItems
    /// makes BinaryFormatter serialization throw, even though the binder would accept the type on
    /// read.
    /// </summary>
    public class DBMenuItemFull : DBMenuItem
    {
        public string Text { get; set; }
        public System.Drawing.Image Image { get; set; }
    }

    [Serializable]
    public class Funtions
    {
        public string AAA;
        /// <summary>
        /// Ignores lNumber and always returns true.
        /// </summary>
        public bool AAAA(int lNumber)
        {
            return true;
        }
    }

    /// <summary>
    /// dbi class that contains all the parameters used in the program package.
    /// </summary>
    [Serializable]
    public class Parameters
    {
        #region Constructors and Destructors

        /// <summary>
        /// dbi constructor class that initializes the field dependencies for work with data package.
        /// </summary>
        public Parameters()
        {
            // Only these three collections are created here. FunctionNamesCurve, FunctionNamesMap
            // and every callback stay null until assigned. The Update methods check their callback
            // for null before invoking it.
            this.ParameterCollection = new System.Collections.ObjectModel.Collection<Parameter>();
            this.ActivePageParameters = new ConcurrentDictionary<string, Collection<ParameterLight>>();
            this.ActiveParametersPLC = new Dictionary<string, Collection<ParameterPLC>>();
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// var Selecting the current language
        /// </summary>
        public short wLanguageIndex;
        public bool UnitAngloAmerican;///<summary>should the unit system to have much English</summary>
        public bool bPortConfigAvailable;///<summary>to determine whether port settings for work with this database</summary>
        public string sHelpFile;///<summary>variable storing the location of the hints database set</summary>

        /// <summary>
        /// var Call for time conversion from standard units into foreign
        /// </summary>
        public Func<double, int, double> ConvertValueToOrigin;
        public Func<double, int, Parameter, double> RestoreValueFromOrigin;
        public Func<Parameter, Parameter> MakeNewUnit;
        public Func<bool, string[]> IsChangableUnits;

        /// <summary>
        /// dbi
        /// </summary>
        public Collection<Parameter> ParameterCollection { get; set; }

        /// <summary>
        /// Gets or sets the Active page Parameters.
        /// </summary>
        public ConcurrentDictionary<string, Collection<ParameterLight>> ActivePageParameters { get; set; }
     
        /// <summary>
        /// Gets or sets the onParameter Set.
        /// 
        /// </summary>
        public OnParameterSet ParameterToHost { get; set; }

        /// <summary>
        /// Gets or sets the onParameter Set.
        /// 
        /// </summary>
        public OnParameterSet ParameterToDashboard { get; set; }

        /// <summary>
        /// Gets or sets the ActiveParametersUpdated.
        /// 
        /// </summary>
        public ActiveParametersUpdated ActiveParametersToHost { get; set; }

        /// <summary>
        /// Gets or sets the Parameter ValueStep Change.
        /// </summary>
        public OnParamValueStepChange ParamValueStepChange { get; set; }

        /// <summary>
        /// Gets or sets the Parameter ValueStep Change key.
        /// </summary>
        public OnParamValueStepChangeKey ParamValueStepChangeKey { get; set; }

        /// <summary>
        /// Gets or sets the searching Parameter Number.
        /// </summary>
        public OnSearchNextNumber SearchNextNumber { get; set; }

        /// <summary>
        /// Gets or sets the get Parameter Format.
        /// </summary>
        public OnGetParamFormat GetParamFormat { get; set; }

        /// <summary>
        /// Gets or sets the load Curve Or Map.
        /// </summary>
        public OnLoadCurveOrMap LoadCurveOrMap { get; set; }

        /// <summary>
        /// Gets or sets the Function name Curve Collection.
        /// </summary>
        public Collection<string> FunctionNamesCurve { get; set; }

        /// <summary>
        /// Gets or sets the Function name Map Collection.
        /// </summary>
        public Collection<string> FunctionNamesMap { get; set; }

        /// <summary>
        /// Gets or sets the load FrmT.
        /// </summary>
        public OnLoadFrmT LoadFrmT { get; set; }

        /// <summary>
        /// Gets or sets the Show Modal Window.
        /// </summary>
        public OnShowModalWindow ShowModalWindow { get; set; }

        /// <summary>
        /// Gets or sets the lock Unlock Window.
        /// </summary>
        public OnLockUnlockWindow LockUnlockWindow { get; set; }


        /// <summary>
        /// Gets or sets the Global Key Handler.
        /// </summary>
        public OnGlobalKeyHandler GlobalKeyHandler { get; set; }

        /// <summary>
        /// Gets or sets the get Grid Delta.
        /// </summary>
        public OnGetGridDelta GetGridDelta { get; set; }

       /// <summary>
       /// updateParamClass for PVP
       /// </summary>
        public OnUpdateParamClass UpdateParamClass { get; set; }


        /// <summary>
        /// Gets or sets the onUpdate Version.
        /// </summary>
        public OnUpdateVersion UpdateVersion { get; set; }

        /// <summary>
        /// Gets or sets the onSet Registry.
        /// </summary>
        public OnSetRegistry SetRegistry { get; set; }

        /// <summary>
        /// Gets or sets the get Registry.
        /// </summary>
        public OnGetRegistry GetRegistry { get; set; }

        /// <summary>
        /// Gets or sets the Del Registry.
        /// </summary>
        public OnDelRegistryValue DelRegistryValue { get; set; }

        /// <summary>
        /// Gets or sets the Is Error Number.
        /// </summary>
        public OnIsErrorNumber IsErrorNumber { get; set; }

        /// <summary>
        /// Gets or sets the Form for DB.
        /// </summary>        
        public OnFillMenuForDB FillMenuForDB { get; set; }
        public OnRenameMenu RenameMenu { get; set; }

        /// <summary>
        /// Gets or sets the Modify Drop.
        /// 
        /// </summary>
        public OnFileDrop FileDrop { get; set; }

        /// <summary>
        /// Gets or sets the Put Text.
        /// </summary>
        public static OnPutText PutText { get; set; }

        #endregion

        #region Public Delegates, Events and Implement Interfaces

        /// <summary>
        /// dbi event caused by a change in the active parameters.
        /// </summary>
        public delegate void ActiveParametersUpdated();

        /// <summary>
        /// dbi event for closing the PLC.
        /// </summary>
        public delegate void OnClosePlc();
        
        /// <summary>
        /// dbi event caused by the transfer of new deleted registry settings.
        /// </summary>
        /// <param name="sKeyName">
        /// The s Key Name.
        /// </param>
        /// <param name="sValueName">
        /// The s Value Name.
        /// </param>

        public delegate void OnDelRegistryValue(string sKeyName, string sValueName);

        /// <summary>
        /// dbi event caused by a drop event.
        /// </summary>
        /// <param name="e">
        /// The e.
        /// </param>
        public delegate void OnFileDrop(ref System.Windows.Forms.DragEventArgs e);

        /// <summary>
        /// dbi event caused by a rename menu button event.
        /// </summary>
        public delegate void OnRenameMenu();
        /// <summary>
        /// dbi event caused by the event of completion of the setting of the menu button.
        /// </summary>
        public delegate void OnFillMenuForDB();

        /// <summary>
        /// dbi event caused by the transfer settings grid.
        /// </summary>
        /// <param name="min">
        /// The min.
        /// </param>
        /// <param name="max">
        /// The max.
        /// </param>
        /// <param name="ScaleParts">
        /// The Scale Parts.
        /// </param>
        /// <returns>
        /// The <see cref="double"/>.
        /// </returns>
        public delegate double OnGetGridDelta(double min, double max, short ScaleParts);

        /// <summary>
        /// dbi event caused by the transfer settings format parameter
        /// </summary>
        /// <param name="lNumber">
        /// The l Number.
        /// </param>
        /// <param name="fValue">
        /// The f Value.
        /// </param>
        /// <param name="bUseParamsInClearText">
        /// The b Use Params In Clear Text.
        /// </param>
        /// <returns>
        /// The <see cref="string"/>.
        /// </returns>
        public delegate string OnGetParamFormat(int lNumber, double fValue, bool bUseParamsInClearText = true);

        /// <summary>
        /// dbi event caused by the loading settings window.
        /// </summary>
        /// <param name="strCurveMap">
        /// The str Curve Map.
        /// </param>
        /// <param name="t">
        /// The t.
        /// </param>
        public delegate void OnLoadCurveOrMap(string strCurveMap, string t);

        /// <summary>
        /// Updating the parameters window for PVP
        /// </summary>
        public delegate void OnUpdateParamClass();


        /// <summary>
        /// dbi event caused by the reading settings window.
        /// </summary>
        /// <param name="TraceParameters">
        /// The Trace Parameters.
        /// </param>
        /// <param name="MonitorParameters">
        /// The Monitor Parameters.
        /// </param>
        public delegate void OnLoadFrmT(List<string> TraceParameters, List<string> MonitorParameters);
        

        /// <summary>
        /// dbi event caused by the loading window with settings.
        /// </summary>
        /// <param name="sForm">
        /// The s Form.
        /// </param>
        public delegate void OnShowModalWindow(System.Windows.Forms.Form sForm);

        /// <summary>
        /// dbi event caused by locking the window settings.
        /// </summary>
        /// <param name="oForm">
        /// The o Form.
        /// </param>
        /// <param name="hClient">
        /// The h Client.
        /// </param>
        /// <param name="sSection">
        /// The s Section.
        /// </param>
        public delegate void OnLockUnlockWindow(System.Windows.Forms.Form oForm, out long hClient, string sSection);

        /// <summary>
        /// dbi event caused by a keystroke to change the key.
        /// </summary>
        /// <param name="e">
        /// The e.
        /// </param>
        /// <param name="oForm">
        /// The o Form.
        /// </param>
        public delegate void OnGlobalKeyHandler(System.Windows.Forms.KeyEventArgs e, out System.Windows.Forms.Form oForm);

        /// <summary>
        /// dbi event caused by the transfer of parameters from the host.
        /// </summary>
        /// <param name="parameter">
        /// The parameter.
        /// </param>
        public delegate void OnParameterSet(Parameter parameter, string sValue = null);

        /// <summary>
        /// dbi event caused by updating the active PLC parameters.
        /// </summary>
        public delegate void ActiveParametersPLCUpdated();

        /// <summary>
        /// dbi event that decodes a text buffer.
        /// </summary>
        /// <param name="bText">
        /// The source bytes.
        /// </param>
        /// <param name="bResult">
        /// The result bytes.
        /// </param>
        /// <param name="lStrLen">
        /// The length.
        /// </param>
        public delegate void OnPutText(ref byte[] bText, ref byte[] bResult, int lStrLen);

        /// <summary>
        /// Structure database information.
        /// </summary>
        public struct SW_VersionStruct
        {
            #region Public Fields

            /// <summary>
            /// var custom The index of the database version for the customer.
            /// </summary>
            public int lCustomer;

              /// <summary>
              /// var The option index database version.
              /// </summary>
            public int lVariant;

            /// <summary>
            /// var The index variables database version.
            /// </summary>
            public int lChangeIndex;
            #endregion
        }

        

        /// <summary>
        ///dbi event caused by the change of the current level of access.
        /// </summary>
        public delegate void OnUpdateVersion(bool isFullUpdate);

        /// <summary>
        /// dbi event caused by registry settings.
        /// </summary>
        /// <param name="sKeyName">
        /// The s Key Name.
        /// </param>
        /// <param name="sValueName">
        /// The s Value Name.
        /// </param>
        /// <param name="vDefault">
        /// The v Default.
        /// </param>
        /// <returns>
        /// The <see cref="bool"/>.
        /// </returns>
        public delegate bool OnSetRegistry(string sKeyName, string sValueName, ref object vDefault);

        /// <summary>
        /// dbi event caused by the obtaining settings registry.
        /// </summary>
        /// <param name="sKeyName">
        /// The s Key Name.
        /// </param>
        /// <param name="sValueName">
        /// The s Value Name.
        /// </param>
        /// <param name="vDefault">
        /// The v Default.
        /// </param>
        /// <returns>
        /// The <see cref="object"/>.
        /// </returns>
        public delegate object OnGetRegistry(string sKeyName, string sValueName, ref object vDefault);

        /// <summary>
        /// dbi event caused by the transfer of errors set limits adjustment.
        /// </summary>
        /// <param name="lParamNumber">
        /// The l Param Number.
        /// </param>
        /// <returns>
        /// The <see cref="bool"/>.
        /// </returns>
        public delegate bool OnIsErrorNumber(int lParamNumber);

        /// <summary>
        /// dbi event caused by to change the step parameter values when keystrokes + -.
        /// </summary>
        /// <param name="lNumber">
        /// The l Number.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        /// <returns>
        /// The <see cref="string"/>.
        /// </returns>
        public delegate string OnParamValueStepChange(int lNumber, System.Windows.Forms.KeyEventArgs e);

        /// <summary>
        /// dbi event caused by parameter value by pressing the key change.
        /// </summary>
        /// <param name="lNumber">
        /// The l Number.
        /// </param>
        /// <param name="key">
        /// The key.
        /// </param>
        /// <returns>
        /// The <see cref="string"/>.
        /// </returns>
        public delegate string OnParamValueStepChangeKey(int lNumber, System.Windows.Forms.Keys key);

        /// <summary>
        /// dbi event initiated application reset.
        /// </summary>
        /// <param name="bAutoReset">
        /// The b Auto Reset.
        /// </param>
        /// <param name="sMsgText1">
        /// The s Msg Text 1.
        /// </param>
        /// <param name="sMsgText2">
        /// The s Msg Text 2.
        /// </param>
        public delegate void OnResetControlUnit(bool bAutoReset = false, string sMsgText1 = "", string sMsgText2 = "");

        /// <summary>
        /// dbi event caused by a search for the next number.
        /// </summary>
        /// <param name="lNumber">
        /// The l Number.
        /// </param>
        /// <param name="bDirection">
        /// The b Direction.
        /// </param>
        /// <param name="bSearchBack">
        /// The b Search Back.
        /// </param>
        /// <param name="wSearchMask">
        /// The w Search Mask.
        /// </param>
        /// <returns>
        /// The <see cref="int"/>.
        /// </returns>
        public delegate int OnSearchNextNumber(int lNumber, bool bDirection, out bool bSearchBack, short wSearchMask = 1);

        /// <summary>
        /// dbi event caused by the normalization value.
        /// </summary>
        /// <param name="lParamNumber">
        /// The l Param Number.
        /// </param>
        /// <param name="iValue">
        /// The i Value.
        /// </param>
        /// <returns>
        /// The <see cref="double"/>.
        /// </returns>
        public delegate double OnNormValue(int lParamNumber, int iValue);

        /// <summary>
        /// dbi event caused by parameter data packet.
        /// </summary>
        public delegate void OnUnLoad();

        /// <summary>
        /// dbi event caused by the conversion value.
        /// </summary>
        /// <param name="lParamNumber">
        /// The l Param Number.
        /// </param>
        /// <param name="fValue">
        /// The f Value.
        /// </param>
        /// <returns>
        /// The <see cref="int"/>.
        /// </returns>
        public delegate int OnUnnormValue(int lParamNumber, double fValue);

        /// <summary>
        /// dbi event caused by updating the title of the program window.
        /// </summary>
        public delegate void OnUpdateCaption();
        #endregion

        /// <summary>
        /// Gets or sets the Active Parameters PC.
        /// </summary>
        public Dictionary<string, Collection<ParameterPLC>> ActiveParametersPLC { get; set; }




        #region Public Events

        /// <summary>
        /// Gets or sets the modifyter Active Parameters PLC To Host.
        /// 
        /// </summary>
        public ActiveParametersPLCUpdated ActiveParametersPLCToHost { get; set; }

      

        /// <summary>
        /// Gets or sets the onParameter Set.
        /// 
        /// </summary>
        public OnParameterSet ParameterToHostFromPLC { get; set; }

        /// <summary>
        /// Gets or sets the onParameter Set.
        /// 
        /// </summary>
        public OnParameterSet ParameterToPLC { get; set; }

       

        /// <summary>
        /// Gets or sets the Unnorm Value.
        /// </summary>
        public OnUnnormValue UnnormValue { get; set; }

        /// <summary>
        /// Gets or sets the onUpdate Caption.
        /// 
        /// </summary>
        public OnUpdateCaption UpdateCaption { get; set; }
        /// <summary>
        /// Gets or sets the on closePLC .
        /// </summary>
        public OnUpdateCaption ClosePlc { get; set; }

        /// <summary>
        /// Gets or sets the Normalization Value.
        /// </summary>
        public  OnNormValue NormValue { get; set; }

        /// <summary>
        /// Gets or sets the on Unload CNC.
        /// </summary>
        public OnUnLoad UnLoad { get; set; }

        /// <summary>
        /// Gets or sets the Reset Control Unit.
        /// </summary>
        public OnResetControlUnit ResetControlUnit { get; set; }

        #endregion

        #region Public Methods
        /// <summary>
        /// Gets the parameter to host.
        /// </summary>
        /// <param name="lNumber">
        /// The parameter number.
        /// </param>
        /// <returns>
        /// The <see cref="Parameter"/>.
        /// </returns>
        public Parameter Get(int lNumber)
        {
            // Returns the first parameter with this number, or null when there is none. A later
            // duplicate number is never returned.
            return ParameterCollection.Where(n => n.lNumber == lNumber).FirstOrDefault();
        }
        public ParameterPLC GetParamPlc(int lNumber)
        {
            return ParameterCollection.Where(n => n.lNumber == lNumber).FirstOrDefault().ToParameterPLC();
        }
        /// <summary>
        /// Determines whether the number of registered.
        /// </summary>
        /// <param name="lNumber">
        /// The l Number.
        /// </param>
        /// <returns>
        /// The <see cref="bool"/>.
        /// </returns>
        public bool NumberExist(int lNumber)
        {
            // Existence is decided by Get, so the same first-match rule applies.
            return this.Get(lNumber) != null;
        }
        #endregion
        /// <summary>
        /// Validates parameter values
        /// </summary>
        /// <param name="value">The value to check</param>
        /// <param name="iMinValue">The allowed minimum value</param>
        /// <param name="iMaxValue">The allowed maximum value</param>
        /// <param name="iMinSetValue">The minimum value if "value" is out of bounds</param>
        /// <param name="iMaxSetValue">The maximum value if "value" is out of bounds</param>
        public static void ValueRangeChecking(ref int value, int iMinValue, int iMaxValue,
            int? iMinSetValue = null, int? iMaxSetValue = null)
        {
            // The minimum is applied before the maximum, so a replacement minimum above iMaxValue
            // is clamped again. Example: value -5, range 0..100, iMinSetValue 150 becomes 150
            // after this line and 100 after the next. With both replacements null this is a plain
            // clamp, so 250 in 0..100 becomes 100.
            if (value < iMinValue) value = iMinSetValue == null ? iMinValue : (int)iMinSetValue;
            if (value > iMaxValue) value = iMaxSetValue == null ? iMaxValue : (int)iMaxSetValue;
        }
        /// <summary>
        /// Validates parameter values
        /// </summary>
        /// <param name="value">The value to check</param>
        /// <param name="iMinValue">The allowed minimum value</param>
        /// <param name="iMaxValue">The allowed maximum value</param>
        /// <param name="iMinSetValue">The minimum value if "value" is out of bounds</param>
        /// <param name="iMaxSetValue">The maximum value if "value" is out of bounds</param>
        public static void ValueRangeChecking(ref short value, short iMinValue, short iMaxValue,
            short? iMinSetValue = null, short? iMaxSetValue = null)
        {
            // Same order and replacement rules as the int overload.
            if (value < iMinValue) value = iMinSetValue == null ? iMinValue : (short)iMinSetValue;
            if (value > iMaxValue) value = iMaxSetValue == null ? iMaxValue : (short)iMaxSetValue;
        }
        /// <summary>
        /// Validates parameter values
        /// </summary>
        /// <param name="value">The value to check</param>
        /// <param name="iMinValue">The allowed minimum value</param>
        /// <param name="iMaxValue">The allowed maximum value</param>
        /// <param name="iMinSetValue">The minimum value if "value" is out of bounds</param>
        /// <param name="iMaxSetValue">The maximum value if "value" is out of bounds</param>
        public static void ValueRangeChecking(ref double value, double iMinValue, double iMaxValue,
            double? iMinSetValue = null, double? iMaxSetValue = null)
        {
            // Same rules as the int overload. A NaN value fails both comparisons and is returned
            // unchanged.
            if (value < iMinValue) value = iMinSetValue == null ? iMinValue : (double)iMinSetValue;
            if (value > iMaxValue) value = iMaxSetValue == null ? iMaxValue : (double)iMaxSetValue;
        }
        /// <summary>
        /// Validates parameter values
        /// </summary>
        /// <param name="value">The value to check</param>
        /// <param name="iMinValue">The allowed minimum value</param>
        /// <param name="iMaxValue">The allowed maximum value</param>
        /// <param name="iMinSetValue">The minimum value if "value" is out of bounds</param>
        /// <param name="iMaxSetValue">The maximum value if "value" is out of bounds</param>
        public static void ValueRangeChecking(ref decimal value, decimal iMinValue, decimal iMaxValue,
           decimal? iMinSetValue = null, decimal? iMaxSetValue = null)
        {
            // Same order and replacement rules as the int overload.
            if (value < iMinValue) value = iMinSetValue == null ? iMinValue : (decimal)iMinSetValue;
            if (value > iMaxValue) value = iMaxSetValue == null ? iMaxValue : (decimal)iMaxSetValue;
        }

        /// <summary>
        /// Adding a settings page. The database is needed for the current active page settings
        /// </summary>
        /// <param name="pageId">
        /// The page Id.
        /// </param>
        /// <param name="pageParam">
        /// The page Param.
        /// </param>
        public void ActivePageParametersAdd(string pageId, ParameterLight pageParam)
        {
            // A page is created on first use. A parameter whose lNumber is already on the page is
            // ignored, so the first entry is kept along with its fValue and PriorityType.
            // Exceptions are shown in a message box and not rethrown.
            try
            {
                // search page
                if (!this.ActivePageParameters.ContainsKey(pageId))
                {
                    // if !exist -> create
                    this.ActivePageParameters[pageId] = new Collection<ParameterLight>();
                }

                // get parameters page
                Collection<ParameterLight> parameters = this.ActivePageParameters[pageId];

                // search parameter
                if (!parameters.Any(p => p.lNumber == pageParam.lNumber))
                {
                    // if !exist -> adding
                    parameters.Add(pageParam);
                }
            }
            catch (Exception e)
            {
                System.Windows.Forms.MessageBox.Show(e.ToString());
            }
        }

        /// <summary>
        /// Deleting set page. The database is needed for the current active page settings
        /// </summary>
        /// <param name="pageId">
        /// The page Id.
        /// </param>
        /// <param name="lNumber">
        /// The l Number.
        /// </param>
        public void ActivePageParametersDelete(string pageId, int lNumber)
        {
            try
            {
                // An unknown pageId throws KeyNotFoundException, which ends in the message box
                // below. An unknown lNumber leaves the page unchanged. Only the first entry with
                // that number is removed.
                Collection<ParameterLight> parameters = this.ActivePageParameters[pageId];
                var parameter = parameters.Where(x => x.lNumber == lNumber).FirstOrDefault();
                if (parameters.Contains(parameter))
                {
                    // if exist -> delete
                    parameters.Remove(parameter);
                }
            }
            catch (Exception e)
            {
                System.Windows.Forms.MessageBox.Show(e.ToString());
            }
        }



        /// <summary>
        /// Transfer of parameters to the host (terminal)
        /// </summary>
        /// <param name="parameter">
        /// The parameter.
        /// </param>
        public void UpdateToHost(Parameter parameter, string svalueForTextParam = null)
        {
            // The collection is updated before the callback runs, so the handler already sees the
            // new instance in ParameterCollection. Unlike UpdateToDashboard and UpdateToPLC,
            // exceptions thrown by the callback reach the caller.
            this.updateParCollection(parameter);

            if (this.ParameterToHost != null)
            {
                this.ParameterToHost(parameter, svalueForTextParam);
            }
        }
        /// <summary>
        /// Getting parameter in the host dashboard (PC)
        /// </summary>
        /// <param name="parameter">
        /// The parameter.
        /// </param>
        public void UpdateToHostFromPLC(Parameter parameter)
        {
            this.updateParCollection(parameter);

            if (this.ParameterToHostFromPLC != null)
            {
                this.ParameterToHostFromPLC(parameter);
            }
        }

        private void updateParCollection(Parameter parameter)
        {
            try
            {
                // Replacement happens only when a parameter with this number already exists. A
                // number not yet in the collection is not added, and a null parameter changes
                // nothing.
                Parameter oldParameter = ParameterCollection.Where(x => parameter != null && x.lNumber == parameter.lNumber).FirstOrDefault();
                // An incoming instance with equal fields under Parameter.Equals leaves the
                // existing instance in place.
                if ((oldParameter != null) && (!oldParameter.Equals(parameter)))
                {
                    if (oldParameter != null)
                    {
                        ParameterCollection.Remove(oldParameter);
                    }

                    if (parameter != null)
                    {
                        // The new instance is appended, so replacing a parameter moves its number
                        // to the end of the collection.
                        ParameterCollection.Add(parameter);
                    }
                }
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.ToString());
            }
        }
        /// <summary>
        /// Transfer of parameters to the host (terminal)
        /// </summary>
        /// <param name="parameter">
        /// The parameter.
        /// </param>
        public void UpdateToDashboard(Parameter parameter)
        {
            // Any exception from the collection update or from the dashboard callback is
            // swallowed.
            try
            {
                this.updateParCollection(parameter);

                if (this.ParameterToDashboard != null)
                {
                    this.ParameterToDashboard(parameter);
                }
            }
            catch { }
        }


        /// <summary>
        /// Transfer of parameters CNC
        /// </summary>
        /// <param name="parameter">
        /// The parameter.
        /// </param>
        public void UpdateToPLC(Parameter parameter)
        {
            // Any exception from the collection update or from the PLC callback is swallowed.
            try
            {
                this.updateParCollection(parameter);
                if (this.ParameterToPLC != null)
                {
                    this.ParameterToPLC(parameter);
                }
            }
            catch { }
        }
        
        /// <summary>
        /// Same rules as ActivePageParametersAdd, on a plain Dictionary: the page is created on
        /// first use and duplicate numbers are ignored.
        /// </summary>
        public void ActiveParametersPLCAdd(string pageId, ParameterPLC param)
        {
            try
            {
                // search page
                if (!this.ActiveParametersPLC.ContainsKey(pageId))
                {
                    // if !exist -> create
                    this.ActiveParametersPLC[pageId] = new Collection<ParameterPLC>();
                }

                // get parameters page
                Collection<ParameterPLC> parameters = this.ActiveParametersPLC[pageId];

                // search parameter
                if (!parameters.Any(p => p.lNumber == param.lNumber))
                {
                    // if !exist -> adding
                    parameters.Add(param);
                }
            }
            catch (Exception e)
            {
                System.Windows.Forms.MessageBox.Show(e.ToString());
            }
        }

        public void ActiveParametersPLCDelete(string pageId, int lNumber)
        {
            try
            {
                // Same rules as ActivePageParametersDelete: an unknown pageId ends in the message
                // box, and only the first match is removed.
                Collection<ParameterPLC> parameters = this.ActiveParametersPLC[pageId];
                var param = parameters.Where(x => x.lNumber == lNumber).FirstOrDefault();
                if (parameters.Contains(param))
                {
                    // if exist -> delete
                    parameters.Remove(param);
                }
            }
            catch (Exception e)
            {
                System.Windows.Forms.MessageBox.Show(e.ToString());
            }
        }

        public static bool IsCharForTextParameterValid(char chr)
        {
            // Any character above ASCII is rejected before the other checks run.
            if (chr > 127)
            {
                return false; // не ASCII
            }
            // Punctuation and separators, including space, pass here. '+', '<', '=' and '>' are
            // Unicode symbols rather than punctuation, so the pattern below lists them beside
            // letters and digits.
            if (Char.IsPunctuation(chr) || Char.IsSeparator(chr))
            {
                return true;
            }
            // \x08 is backspace, so that key is accepted. Other symbols such as '$', '|' or '~',
            // and other control characters, are rejected.
            return System.Text.RegularExpressions.Regex.IsMatch(chr.ToString(), @"[A-Za-z0-9<=+>\x08]");
        }

        /// <summary>
        /// Maximum number of characters an input of this parameter's value may take.
        /// </summary>
        public static int MaxLengthParametersValue(Parameter parameter)
        {
            // A text parameter that is its own field reference gets one character per field index
            // for bytes and two for words. For example, wFieldMaxIndex 9 gives 10 or 20.
            if (parameter.bText && parameter.lNumber == parameter.lFieldRefNumber)
            {
                if (!parameter.bWordOrByte)
                {
                    return parameter.wFieldMaxIndex + 1;
                }
                else
                {
                    return (parameter.wFieldMaxIndex + 1) * 2;
                }
            }
            else
            {
                // The wider integer part of the two limits, with sign, plus 1 + log10(fNk)
                // truncated when fNk is at least 10. Example: fParMax 1000, fParMin -50, fNk 100
                // gives max(4, 3) + 3 = 7. fNk 50 adds 2, and fNk 1 adds nothing. The limits are
                // truncated first, so 99.9 counts as "99".
                return
                Math.Max(((int)parameter.fParMax).ToString().Length, ((int)parameter.fParMin).ToString().Length) + (Math.Log10(parameter.fNk) >= 1 ? (int)(1.0 + Math.Log10(parameter.fNk)) : 0);
            }
        }

      
    }
}
